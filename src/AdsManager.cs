using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static System.Action RewardedAdFinish;

	// Placeholders for the Ad Unit ID's, replace these with your's
	private const string RewardedPlacementId = "rewardedVideo";

    public static bool AdvertisementReady() {
        return Hyper.Ads.IsAdAvaible();
    }

    // Implement a method to call when the Show Rewarded Ad button is clicked:
    public static void ShowRewardedAd() {
		if(Hyper.Ads.IsAdAvaible()){
			Hyper.Ads.ShowVideoAd(OnVideoEnd);
		} else {
			print("Ad not available");
		}
	}

	/// <summary>
	/// Runs when the video ends. Listeners are rewarded first, then the view is counted and the Ads
	/// event is sent with the totals.
	/// </summary>
	private static void OnVideoEnd(){
		Debug.Log($"The ad was successfully shown.");
		RewardedAdFinish?.Invoke();
		AnalyticsManager.Instance.adsInfo.view_ads++;
		AnalyticsManager.Instance.DispatchAnalyticsAds();
	}

	private static void HandleShowResult() {
	}
}
