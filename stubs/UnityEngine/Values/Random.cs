// Stand-in for UnityEngine's Random (Unity is not here): one shared pseudo-random generator.
// Range(int, int) excludes the maximum; Range(float, float) includes both ends.

namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static float value => (float)generator.NextDouble();
    }
}
