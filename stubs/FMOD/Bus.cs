// Stand-in for FMOD's Studio bus and result code (FMOD.Studio, FMOD; FMOD is not here): a handle to
// a mixer bus by path; the volume set through any handle of the same path is kept.
using System.Collections.Generic;
using UnityEngine;

namespace FMOD
{
    public enum RESULT
    {
        OK,
        ERR_INVALID_HANDLE
    }
}

namespace FMOD.Studio
{
    public struct Bus
    {
        private static readonly Dictionary<string, float> volumes = new Dictionary<string, float>();
        private readonly string path;

        internal Bus(string path)
        {
            this.path = path;
        }

        public RESULT setVolume(float volume)
        {
            if (path == null)
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            volumes[path] = volume;
            Debug.Log("[FMOD] " + path + " volume " + volume);
            return RESULT.OK;
        }

        public RESULT getVolume(out float volume)
        {
            if (path == null)
            {
                volume = 0f;
                return RESULT.ERR_INVALID_HANDLE;
            }
            if (!volumes.TryGetValue(path, out volume))
            {
                volume = 1f;
            }
            return RESULT.OK;
        }
    }
}
