// Stand-in for UnityEngine's ParticleSystem (Unity is not here): keeps its duration; no particles
// are made.

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration = 5f;

        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration
            {
                get => system.duration;
                set => system.duration = value;
            }
        }
    }
}
