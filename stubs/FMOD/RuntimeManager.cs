// Stand-in for FMOD's RuntimeManager (FMODUnity; FMOD is not here): hands out buses by path.
namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static FMOD.Studio.Bus GetBus(string path)
        {
            return new FMOD.Studio.Bus(path);
        }
    }
}
