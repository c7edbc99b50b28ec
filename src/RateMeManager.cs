/*
 * Fills the native rate-this-app dialog's title, message and three button labels with text in the
 * current language, then asks the plugin to show the review prompt right away.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class RateMeManager : MonoBehaviour {
    public void CallPopup()
    {
        Debug.Log("-- CallPopup --");

        NPSettings.Utility.RateMyApp.RateItButtonText = LanguageWizard.GetGameText("Settings_Rate");
        NPSettings.Utility.RateMyApp.DontAskButtonText =LanguageWizard.GetGameText("Menu_No");
        NPSettings.Utility.RateMyApp.RemindMeLaterButtonText = LanguageWizard.GetGameText("Rating_Later");
        NPSettings.Utility.RateMyApp.Message = LanguageWizard.GetGameText("Rating_Body");
        NPSettings.Utility.RateMyApp.Title = LanguageWizard.GetGameText("Rating_Title");

        NPBinding.Utility.RateMyApp.AskForReviewNow();
    }
}
