/*
 * Wraps the IronSource SDK for rewarded video, interstitial and offerwall ads, and turns its
 * callbacks into this component's own C# events. Awake picks the platform key, initialises all
 * three ad units and starts two coroutines: one requests offerwall credits once, the other polls
 * rewarded-video readiness for as long as the component runs. OnEnable and OnDisable attach and
 * detach every SDK handler in matching pairs. A rewarded view raises onVideoAdHasEnded only after
 * both the reward callback and the parameterless close handler have run, in either order, using
 * the shared videoended and videoclosed flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IronSourceAdsManager : MonoBehaviour
{
    #region vars
    [SerializeField]
    private string AndroidAppKey = "YOUR_ANDROID_APP_KEY";
    [SerializeField]
    private string IOSAppKey = "YOUR_IOS_APP_KEY";

    /// <summary>
    /// Last readiness value seen by CheckForAD, so availability is announced only when it changes
    /// rather than on every poll.
    /// </summary>
    bool adLastCheckedReady = false;

    /// <summary>
    /// Holds the credit count from the latest offerwall credit callback; each callback replaces it
    /// rather than adding to it.
    /// </summary>
    int totalCreditRewarded;

    public delegate void OnRewardAvaible(bool avaible);
    public event OnRewardAvaible onAdAvaible;
    public delegate void OnOfferwallAddCredit(int ammount);
    public event OnOfferwallAddCredit onOfferwallCreditAvaible;
    public delegate void OnAdHasEnded();
    public event OnAdHasEnded onVideoAdHasEnded;
    public delegate void OnInterstitialLoaded();
    public delegate void OnInterstitialOpened();
    public delegate void OnInterstitialClosed();
    public event OnInterstitialLoaded onInterstitialLoaded;
    public event OnInterstitialLoaded onInterstitialOpened;
    public event OnInterstitialLoaded onInterstitialClosed;
    public delegate void OnInterstitialClic();
    public event OnInterstitialClic onInterstitialClicEvent;

    /// <summary>
    /// Queries the SDK on every read; nothing is cached here.
    /// </summary>
    public bool adReady { get { return IronSource.Agent.isRewardedVideoAvailable(); } }
    public bool interstitialReady { get { return IronSource.Agent.isInterstitialReady(); } }

    #endregion
    void Awake()
    {
        // Every platform other than Android, the editor included, uses the iOS key.
        string appKey = Application.platform == RuntimePlatform.Android ? AndroidAppKey : IOSAppKey;
        IronSource.Agent.init(appKey, IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.INTERSTITIAL, IronSourceAdUnits.OFFERWALL);
        IronSourceConfig.Instance.setClientSideCallbacks(true);
        StartCoroutine(GetOfferwallCoroutine());
        StartCoroutine(CheckForAD());
    }

    void Start()
    {
        IronSource.Agent.validateIntegration();
    }

    IEnumerator GetOfferwallCoroutine()
    {
        // Realtime wait, so a timeScale of 0 does not hold back the credit request.
        yield return new WaitForSecondsRealtime(1);
        IronSource.Agent.getOfferwallCredits();
    }

    /// <summary>
    /// Each += here has a matching -= in OnDisable, so repeated enable/disable cycles leave exactly
    /// one subscription per handler.
    /// </summary>
    void OnEnable()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += IronSourceVideoEnd;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += AdAvailable;
        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += IronSourceVideoEnd;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += IronSourceAdFinished;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += IronSourceVideoEnd;

        IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;

        //offerwall
        IronSourceEvents.onOfferwallClosedEvent += OfferwallClosedEvent;
        IronSourceEvents.onOfferwallOpenedEvent += OfferwallOpenedEvent;
        IronSourceEvents.onOfferwallShowFailedEvent += OfferwallShowFailedEvent;
        IronSourceEvents.onOfferwallAdCreditedEvent += OfferwallAdCreditedEvent;
        IronSourceEvents.onGetOfferwallCreditsFailedEvent += GetOfferwallCreditsFailedEvent;
        IronSourceEvents.onOfferwallAvailableEvent += OfferwallAvailableEvent;
    }

    void OnDisable()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent -= RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent -= IronSourceVideoEnd;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent -= AdAvailable;
        IronSourceEvents.onRewardedVideoAdStartedEvent -= RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent -= IronSourceVideoEnd;
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= IronSourceAdFinished;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent -= IronSourceVideoEnd;

        IronSourceEvents.onInterstitialAdReadyEvent -= InterstitialAdReadyEvent;
        IronSourceEvents.onInterstitialAdLoadFailedEvent -= InterstitialAdLoadFailedEvent;
        IronSourceEvents.onInterstitialAdShowSucceededEvent -= InterstitialAdShowSucceededEvent;
        IronSourceEvents.onInterstitialAdShowFailedEvent -= InterstitialAdShowFailedEvent;
        IronSourceEvents.onInterstitialAdClickedEvent -= InterstitialAdClickedEvent;
        IronSourceEvents.onInterstitialAdOpenedEvent -= InterstitialAdOpenedEvent;
        IronSourceEvents.onInterstitialAdClosedEvent -= InterstitialAdClosedEvent;

        IronSourceEvents.onOfferwallClosedEvent -= OfferwallClosedEvent;
        IronSourceEvents.onOfferwallOpenedEvent -= OfferwallOpenedEvent;
        IronSourceEvents.onOfferwallShowFailedEvent -= OfferwallShowFailedEvent;
        IronSourceEvents.onOfferwallAdCreditedEvent -= OfferwallAdCreditedEvent;
        IronSourceEvents.onGetOfferwallCreditsFailedEvent -= GetOfferwallCreditsFailedEvent;
        IronSourceEvents.onOfferwallAvailableEvent -= OfferwallAvailableEvent;
    }

    /// <summary>
    /// Forces portrait on every physics step while no rewarded video is playing; adPlaying is what
    /// lets the orientation change during a video.
    /// </summary>
    void FixedUpdate()
    {
        if(!adPlaying && Screen.orientation != ScreenOrientation.Portrait)
        {
            Screen.orientation = ScreenOrientation.Portrait;

        }
    }
    bool adPlaying;

    /// <summary>
    /// CheckForAD only ever passes true; false reaches subscribers only if another caller passes
    /// it.
    /// </summary>
    public void AdAvailable(bool value = true)
    {
        if(onAdAvaible != null)
        {
            onAdAvaible(value);
        }
    }

    /// <summary>
    /// The guard blocks a second show while one is running; clearing both flags starts a fresh
    /// reward/close handshake for this view.
    /// </summary>
    public void ShowVideo()
    {
        if (adReady && !adPlaying)
        {
            adPlaying = true;
            videoended = false;
            videoclosed = false;
            IronSource.Agent.showRewardedVideo();
        }
    }

    /// <summary>
    /// Clearing adLastCheckedReady makes the next CheckForAD poll announce availability again once
    /// a new video is ready. If the close side already ran (videoclosed true, videoended false),
    /// this call raises onVideoAdHasEnded; otherwise it only sets videoended so the later close
    /// call raises it.
    /// </summary>
    public void IronSourceAdFinished(IronSourcePlacement placement)
    {
        adPlaying = false;
        adLastCheckedReady = false;
        if (videoclosed && !videoended)
        {
            if (onVideoAdHasEnded != null)
            {
                onVideoAdHasEnded();
            }
        }
        videoended = true;
    }

    #region Interstial
    void InterstitialAdLoadFailedEvent(IronSourceError error)
    {
        Debug.Log("InterstitialAdLoadFailedEvent");
    }
    void InterstitialAdShowSucceededEvent()
    {
        Debug.Log("InterstitialAdShowSucceededEvent");
    }
    void InterstitialAdShowFailedEvent(IronSourceError error)
    {
        Debug.Log("InterstitialAdShowFailedEvent");
    }
    void InterstitialAdClickedEvent()
    {
        if (null != onInterstitialClicEvent)
            onInterstitialClicEvent();
    }
    void InterstitialAdClosedEvent()
    {
        if (null != onInterstitialClosed)
            onInterstitialClosed();
    }
    /// <summary>
    /// Every ready interstitial is shown at once, so LoadInterstitial in effect loads and shows;
    /// onInterstitialLoaded subscribers run before the show call.
    /// </summary>
    void InterstitialAdReadyEvent()
    {
        if (null != onInterstitialLoaded)
            onInterstitialLoaded();
        ShowInsterstitial();
    }
    void InterstitialAdOpenedEvent()
    {
        if (null != onInterstitialOpened)
            onInterstitialOpened();
    }
    #endregion



    #region Offerwall


    void OfferwallAvailableEvent(bool canShowOfferwall)
    {
        Debug.Log(this + " " + "OfferwallAvailableEvent");
    }
    void OfferwallOpenedEvent()
    {
        Debug.Log(this + " " + "OfferwallOpenedEvent");
    }
    void OfferwallShowFailedEvent(IronSourceError error)
    {
        Debug.Log(this + " " + "OfferwallShowFailedEvent");
    }
    /// <summary>
    /// Throws KeyNotFoundException if the dictionary has no "credits" key; Convert.ToInt32 accepts
    /// a boxed number or a numeric string.
    /// </summary>
    void OfferwallAdCreditedEvent(Dictionary<string, object> dict)
    {
        totalCreditRewarded = Convert.ToInt32(dict["credits"]);
        if (onOfferwallCreditAvaible != null)
            onOfferwallCreditAvaible(totalCreditRewarded);
    }
    void GetOfferwallCreditsFailedEvent(IronSourceError error)
    {
        Debug.Log(this + "GetOfferwallCreditsFailedEvent");
    }
    void OfferwallClosedEvent()
    {
        Debug.Log(this + "OfferwallClosedEvent");
    }
    #endregion

    #region Adsplayer
    public void GiveGemsReward()
    {
        Debug.Log("GiveGemsReward");
    }

    void RewardedVideoAdOpenedEvent()
    {

    }
    void RewardedVideoAdStartedEvent()
    {

    }
    /// <summary>
    /// Overload taking an error: it only clears adPlaying, leaves the handshake flags alone and
    /// never raises onVideoAdHasEnded.
    /// </summary>
    void IronSourceVideoEnd(IronSourceError value = null)
    {
        adPlaying = false;
    }
    /// <summary>
    /// Handshake flags, reset by ShowVideo: videoended is set by the reward callback, videoclosed
    /// by the parameterless IronSourceVideoEnd.
    /// </summary>
    bool videoended = false; bool videoclosed = false;
    /// <summary>
    /// Close side of the handshake. Example: reward arrives first, videoended becomes true; then
    /// this runs, sees videoended true and videoclosed false, raises the event once and sets
    /// videoclosed so a repeat call does nothing.
    /// </summary>
    void IronSourceVideoEnd()
    {
        adPlaying = false;
        if (videoended && !videoclosed)
            if (onVideoAdHasEnded != null)
                onVideoAdHasEnded();
        videoclosed = true;
    }
    #endregion

    /// <summary>
    /// Example: field false and SDK now ready, so the field becomes true and AdAvailable(true)
    /// fires; when the SDK later reports not ready the field becomes false with no event.
    /// </summary>
    IEnumerator CheckForAD()
    {
        // Scaled time here and in the loop, so a timeScale of 0 stalls polling.
        yield return new WaitForSeconds(1f);
        IronSource.Agent.validateIntegration();
        while (true)
        {
            if (adLastCheckedReady != adReady)
            {
                adLastCheckedReady = adReady;
                if (adLastCheckedReady)
                    AdAvailable(true);
            }
            // Polls every five scaled seconds for the component's lifetime; the loop has no exit.
            yield return new WaitForSeconds(5);
        }
    }

    /// <summary>
    /// Forwards pause and resume to the SDK.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        IronSource.Agent.onApplicationPause(isPaused);
    }

    #region Public
    public void LoadInterstitial()
    {
        IronSource.Agent.loadInterstitial();
    }
    public void ShowInsterstitial()
    {
        IronSource.Agent.showInterstitial();
    }

    public void ShowOfferwall()
    {
        IronSource.Agent.showOfferwall();
    }

    public void GetOfferWallCredits()
    {
        IronSource.Agent.getOfferwallCredits();
    }
    #endregion
}
