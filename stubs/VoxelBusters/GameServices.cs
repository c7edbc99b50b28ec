// Stand-in for VoxelBusters' game services sign-in (VoxelBusters.NativePlugins; the plugin is not
// here): the local player signs in on the next frame and the answer is printed.
using System;
using StandIns;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public class GameServices
    {
        private readonly LocalUser localUser = new LocalUser();

        public LocalUser LocalUser
        {
            get { return localUser; }
        }

        public bool IsAvailable()
        {
            return true;
        }
    }

    public class LocalUser
    {
        public string Name { get; private set; }

        /// <summary>
        /// Calls back on the next frame with (success, error): (true, null) here.
        /// </summary>
        public void Authenticate(Action<bool, string> onCompletion)
        {
            Debug.Log("[NativePlugins] game services sign-in asked");
            StandInRunner.Frames(() =>
            {
                Name = "LocalPlayer";
                Debug.Log("[NativePlugins] game services signed in as " + Name);
                if (onCompletion != null)
                {
                    onCompletion(true, null);
                }
            });
        }
    }
}
