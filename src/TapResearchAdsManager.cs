/*
 * Connects to the TapResearch survey SDK and relays its callbacks through this component's events
 * and static flags. Awake configures the SDK and keeps the object across scene loads; Start
 * requests a placement after a one-second delay and registers the wall callbacks. The placement
 * result sets the static flags and announces availability. Showing the wall clears that flag, and
 * dismissing it requests a fresh placement, so the cycle repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TapResearchAdsManager : MonoBehaviour {

	private static string apiToken = "YOUR_TAPRESEARCH_API_TOKEN";
	private static string placementIdentifier = "YOUR_TAPRESEARCH_PLACEMENT_ID";

	/// <summary>
	/// These flags are static, so every instance shares them and other code can read them without a
	/// reference.
	/// </summary>
	public static bool canShowSurveyWall = false;
	public static bool isHotSurvey = false;
	public static bool used = false;
	TRPlacement tapresearchPlacement;

	public delegate void OnRewardAvaible(bool avaible);
	public event OnRewardAvaible onSurveyAvailable;
	public event OnRewardAvaible onHotSurveyAvailable;
	public delegate void OnSurveylOpened();
	public event OnSurveylOpened onSurveylOpen;
	public event OnSurveylOpened onSurveyDismiss;
	public delegate void OnSurveyReward(int value);
	public event OnSurveyReward onSurveyReward;

	public delegate void OnSurveyDismissed();


	void Awake () {
      
        TapResearch.Configure (apiToken);
		// Keeps the manager, and the reward callback bound to it, alive across scene loads.
		GameObject.DontDestroyOnLoad (this.gameObject);
		TapResearch.Configure(apiToken);
		TapResearch.OnReceiveReward = OnReceiveReward;
	}
	// Use this for initialization
	void Start () {
		InitPlacement ();
		TapResearch.OnSurveyWallOpened = OnSurveyWallOpened;
		TapResearch.OnSurveyWallDismissed = OnSurveyWallDismissed;
		TapResearch.SetNavigationBarText("GameName Title");
		TapResearch.SetNavigationBarTextColor("#FFFFFF");
		TapResearch.SetNavigationBarColor("#DDA147");
	}

	public void InitPlacement()
	{
		StartCoroutine (InitCoroutine ());
	}
	
	/// <summary>
	/// The ready handler is assigned before InitPlacement so the result is not missed.
	/// </summary>
	IEnumerator InitCoroutine()
	{
		yield return new WaitForSeconds (1);
		TapResearch.OnPlacementReady = OnPlacementReady;
		TapResearch.InitPlacement(placementIdentifier);
	}

	void OnPlacementReady(TRPlacement placement) {
		tapresearchPlacement = placement;
		// A PlacementCode of -1 marks a failed placement: canShowSurveyWall is cleared and both
		// events report false. Any other code with no wall available changes nothing and raises
		// nothing.
		if (placement.PlacementCode != -1)
		{
			if (tapresearchPlacement.IsSurveyWallAvailable)
			{
				isHotSurvey = tapresearchPlacement.HasHotSurvey;
				TapResearchAdsManager.canShowSurveyWall = true;

				TapResearchAdsManager.used = false;

				
				// A hot survey with no hot-survey subscriber falls through to onSurveyAvailable.
				if(TapResearchAdsManager.isHotSurvey && onHotSurveyAvailable != null)
				{
					onHotSurveyAvailable(true);
				}
				else
				{
					if(onSurveyAvailable != null)
					{
						onSurveyAvailable(true);
					}
				}
				
			}
			
		}
		else
		{
			TapResearchAdsManager.canShowSurveyWall = false;
			if(onHotSurveyAvailable != null)
			{
				onHotSurveyAvailable(false);
			}
			if(onSurveyAvailable != null)
			{
				onSurveyAvailable(false);
			}
		}
	}

	/// <summary>
	/// Callable only after OnPlacementReady has stored a placement; before that
	/// tapresearchPlacement is null and the call throws.
	/// </summary>
	public void ShowSurveyWall()
	{
		
		tapresearchPlacement.ShowSurveyWall ();
		TapResearchAdsManager.canShowSurveyWall = false;
		TapResearchAdsManager.used = true;

		
	}

	void OnReceiveReward(TRReward reward) {
		Debug.Log ("You've earned " + reward.RewardAmount + " " + reward.CurrencyName + ". " + reward.TransactionIdentifier);

		if(onSurveyReward != null)
		{
			onSurveyReward(reward.RewardAmount);
		}
	}

	void OnSurveyWallOpened(TRPlacement placement) {
		if(onSurveylOpen != null)
		{
			onSurveylOpen();
		}
	}

	void OnSurveyWallDismissed(TRPlacement placement) {
		if(onSurveyDismiss != null)
		{
			onSurveyDismiss();
		}
		// Requests a new placement after each dismissal; the result goes through OnPlacementReady
		// again after the one-second delay.
		InitPlacement ();
	}
}
