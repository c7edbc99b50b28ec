// Stand-in for FMOD's Studio bus and result code (FMOD.Studio, FMOD; FMOD is not here): a handle to
// a mixer bus by path; setting its volume is printed.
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
            Debug.Log("[FMOD] " + path + " volume " + volume);
            return RESULT.OK;
        }
    }
}
