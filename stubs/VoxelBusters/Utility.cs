// Stand-in for VoxelBusters' utility service and rate-me prompt (VoxelBusters.NativePlugins; the
// plugin is not here): the badge number and the review prompt are printed.
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public class Utility
    {
        private readonly RateMyApp rateMyApp = new RateMyApp();

        public RateMyApp RateMyApp
        {
            get { return rateMyApp; }
        }

        public void SetApplicationIconBadgeNumber(int badgeNumber)
        {
            Debug.Log("[NativePlugins] app icon badge " + badgeNumber);
        }
    }

    public class RateMyApp
    {
        /// <summary>
        /// Prints the prompt with the texts of NPSettings.Utility.RateMyApp.
        /// </summary>
        public void AskForReviewNow()
        {
            RateMyAppSettings settings = NPSettings.Utility.RateMyApp;
            Debug.Log("[NativePlugins] review prompt: " + settings.Title + " / " + settings.Message
                + " [" + settings.RateItButtonText + "] [" + settings.RemindMeLaterButtonText
                + "] [" + settings.DontAskButtonText + "]");
        }
    }
}
