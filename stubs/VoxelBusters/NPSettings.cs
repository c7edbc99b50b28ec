// Stand-in for VoxelBusters' plugin settings (VoxelBusters.NativePlugins.NPSettings; the plugin is
// not here): the rate-me prompt texts.
namespace VoxelBusters.NativePlugins
{
    public static class NPSettings
    {
        private static readonly UtilitySettings utility = new UtilitySettings();

        public static UtilitySettings Utility
        {
            get { return utility; }
        }
    }

    public class UtilitySettings
    {
        private readonly RateMyAppSettings rateMyApp = new RateMyAppSettings();

        public RateMyAppSettings RateMyApp
        {
            get { return rateMyApp; }
        }
    }

    public class RateMyAppSettings
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string RateItButtonText { get; set; }
        public string RemindMeLaterButtonText { get; set; }
        public string DontAskButtonText { get; set; }
    }
}
