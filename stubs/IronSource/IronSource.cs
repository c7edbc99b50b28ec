// Stand-in for the ironSource ads SDK's agent (IronSource; the SDK is not here): after init a
// rewarded video, an interstitial and the offerwall are always ready; showing one prints it and
// raises its IronSourceEvents one a frame, as the SDK's callbacks arrive on later frames.
using System.Collections.Generic;
using StandIns;
using UnityEngine;

public class IronSource
{
    private const int OFFERWALL_CREDITS = 10;

    private static readonly IronSource agent = new IronSource();

    private readonly List<string> adUnits = new List<string>();
    private bool initialized;
    private bool showingVideo;
    private bool interstitialLoaded;
    private int totalCredits;

    public static IronSource Agent
    {
        get { return agent; }
    }

    public void init(string appKey, params string[] adUnits)
    {
        Debug.Log("[ironSource] init " + appKey + " (" + string.Join(", ", adUnits) + ")");
        initialized = true;
        showingVideo = false;
        interstitialLoaded = false;
        this.adUnits.Clear();
        this.adUnits.AddRange(adUnits);
        if (this.adUnits.Contains(IronSourceAdUnits.REWARDED_VIDEO))
        {
            StandInRunner.Frames(() => IronSourceEvents.RaiseRewardedVideoAvailabilityChanged(true));
        }
        if (this.adUnits.Contains(IronSourceAdUnits.OFFERWALL))
        {
            StandInRunner.Frames(() => IronSourceEvents.RaiseOfferwallAvailable(true));
        }
    }

    public void validateIntegration()
    {
        Debug.Log("[ironSource] validateIntegration: stand-in SDK, " + (initialized ? "initialised" : "not initialised"));
    }

    public void onApplicationPause(bool isPaused)
    {
        Debug.Log("[ironSource] onApplicationPause " + isPaused);
    }

    public bool isRewardedVideoAvailable()
    {
        return initialized && adUnits.Contains(IronSourceAdUnits.REWARDED_VIDEO) && !showingVideo;
    }

    /// <summary>
    /// Raises opened, started, rewarded, ended and closed on the next five frames; availability
    /// goes false while the video shows and true again after it closes.
    /// </summary>
    public void showRewardedVideo()
    {
        if (!isRewardedVideoAvailable())
        {
            Debug.Log("[ironSource] showRewardedVideo: no video available");
            StandInRunner.Frames(() => IronSourceEvents.RaiseRewardedVideoAdShowFailed(new IronSourceError(509, "No ads to show")));
            return;
        }
        Debug.Log("[ironSource] showing rewarded video");
        showingVideo = true;
        IronSourcePlacement placement = new IronSourcePlacement("DefaultRewardedVideo", "Virtual Item", 1);
        StandInRunner.Frames(
            () =>
            {
                IronSourceEvents.RaiseRewardedVideoAvailabilityChanged(false);
                IronSourceEvents.RaiseRewardedVideoAdOpened();
            },
            IronSourceEvents.RaiseRewardedVideoAdStarted,
            () => IronSourceEvents.RaiseRewardedVideoAdRewarded(placement),
            IronSourceEvents.RaiseRewardedVideoAdEnded,
            () =>
            {
                Debug.Log("[ironSource] rewarded video closed");
                showingVideo = false;
                IronSourceEvents.RaiseRewardedVideoAdClosed();
            },
            () => IronSourceEvents.RaiseRewardedVideoAvailabilityChanged(true));
    }

    public void loadInterstitial()
    {
        Debug.Log("[ironSource] loadInterstitial");
        if (!initialized || !adUnits.Contains(IronSourceAdUnits.INTERSTITIAL))
        {
            StandInRunner.Frames(() => IronSourceEvents.RaiseInterstitialAdLoadFailed(new IronSourceError(508, "Interstitial not initialised")));
            return;
        }
        StandInRunner.Frames(() =>
        {
            interstitialLoaded = true;
            IronSourceEvents.RaiseInterstitialAdReady();
        });
    }

    public bool isInterstitialReady()
    {
        return interstitialLoaded;
    }

    /// <summary>
    /// Raises shown, opened and closed on the next three frames; the interstitial must be loaded
    /// again before it can be shown again.
    /// </summary>
    public void showInterstitial()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("[ironSource] showInterstitial: none loaded");
            StandInRunner.Frames(() => IronSourceEvents.RaiseInterstitialAdShowFailed(new IronSourceError(509, "No ads to show")));
            return;
        }
        Debug.Log("[ironSource] showing interstitial");
        interstitialLoaded = false;
        StandInRunner.Frames(
            IronSourceEvents.RaiseInterstitialAdShowSucceeded,
            IronSourceEvents.RaiseInterstitialAdOpened,
            () =>
            {
                Debug.Log("[ironSource] interstitial closed");
                IronSourceEvents.RaiseInterstitialAdClosed();
            });
    }

    /// <summary>
    /// Raises opened, then the credits earned on the wall, then closed, one a frame.
    /// </summary>
    public void showOfferwall()
    {
        if (!initialized || !adUnits.Contains(IronSourceAdUnits.OFFERWALL))
        {
            Debug.Log("[ironSource] showOfferwall: offerwall not initialised");
            StandInRunner.Frames(() => IronSourceEvents.RaiseOfferwallShowFailed(new IronSourceError(509, "Offerwall not initialised")));
            return;
        }
        Debug.Log("[ironSource] showing offerwall");
        StandInRunner.Frames(
            IronSourceEvents.RaiseOfferwallOpened,
            () =>
            {
                totalCredits += OFFERWALL_CREDITS;
                Debug.Log("[ironSource] offerwall credited " + OFFERWALL_CREDITS);
                IronSourceEvents.RaiseOfferwallAdCredited(new Dictionary<string, object>
                {
                    { "credits", OFFERWALL_CREDITS },
                    { "totalCredits", totalCredits },
                    { "totalCreditsFlag", false }
                });
            },
            () =>
            {
                Debug.Log("[ironSource] offerwall closed");
                IronSourceEvents.RaiseOfferwallClosed();
            });
    }

    /// <summary>
    /// Credits are handed over when the wall shows them, so none are ever left to collect here.
    /// </summary>
    public void getOfferwallCredits()
    {
        Debug.Log("[ironSource] getOfferwallCredits: no new credits");
    }
}
