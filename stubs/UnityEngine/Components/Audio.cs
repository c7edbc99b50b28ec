// Stand-in for UnityEngine's AudioSource and AudioClip (Unity is not here): nothing is heard; what
// would play is printed.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public int priority = 128;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[Audio] play " + (clip != null ? clip.name : "(none)"));
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.WriteLine("[Audio] stop " + (clip != null ? clip.name : "(none)"));
            }
            isPlaying = false;
        }
    }
}
