// Stand-in for the Facebook SDK's entry point (Facebook.Unity.FB; the SDK is not here): Init calls
// back on the next frame and app activation is printed.
using StandIns;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            Debug.Log("[Facebook] init");
            StandInRunner.Frames(() =>
            {
                if (onInitComplete != null)
                {
                    onInitComplete();
                }
            });
        }

        public static void ActivateApp()
        {
            Debug.Log("[Facebook] app activated");
        }
    }
}
