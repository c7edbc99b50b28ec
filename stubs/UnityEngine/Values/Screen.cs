// Stand-in for UnityEngine's Screen (Unity is not here): a fixed portrait phone screen.

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }
}
