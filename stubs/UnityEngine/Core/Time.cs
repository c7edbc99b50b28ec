// Stand-in for UnityEngine's Time (Unity is not here): the game clock, which EngineHost.Frame
// advances by the real time between frames.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static bool inFixedUpdate;
        private static float frameDelta;

        public static float time { get; private set; }

        public static float deltaTime => inFixedUpdate ? fixedDeltaTime : frameDelta;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;

        internal static void Advance(float realDelta)
        {
            frameCount++;
            // There is no cap here, unlike Unity, which limits each frame's deltaTime to
            // Time.maximumDeltaTime.
            frameDelta = realDelta * timeScale;
            time += frameDelta;
        }

        internal static void Reset()
        {
            clock.Restart();
            time = 0f;
            frameDelta = 0f;
            frameCount = 0;
            timeScale = 1f;
            inFixedUpdate = false;
        }
    }
}
