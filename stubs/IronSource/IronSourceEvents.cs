// Stand-in for the ironSource ads SDK's callbacks (IronSourceEvents; the SDK is not here): the
// static events the game subscribes to, raised by the stand-in IronSource agent.
using System;
using System.Collections.Generic;

public static class IronSourceEvents
{
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
#pragma warning disable CS0067 // Nobody clicks a stand-in ad.
    /// <summary>
    /// Never raised in this stub, unlike the ironSource SDK, which raises it when the user taps a
    /// shown interstitial.
    /// </summary>
    public static event Action onInterstitialAdClickedEvent;
#pragma warning restore CS0067
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;

    public static event Action<bool> onOfferwallAvailableEvent;
    public static event Action onOfferwallOpenedEvent;
    public static event Action<IronSourceError> onOfferwallShowFailedEvent;
    public static event Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
#pragma warning disable CS0067 // Asking for credits never fails here.
    /// <summary>
    /// Never raised in this stub, unlike the ironSource SDK, which raises it when a
    /// getOfferwallCredits request fails.
    /// </summary>
    public static event Action<IronSourceError> onGetOfferwallCreditsFailedEvent;
#pragma warning restore CS0067
    public static event Action onOfferwallClosedEvent;

    internal static void RaiseRewardedVideoAvailabilityChanged(bool available) => onRewardedVideoAvailabilityChangedEvent?.Invoke(available);
    internal static void RaiseRewardedVideoAdOpened() => onRewardedVideoAdOpenedEvent?.Invoke();
    internal static void RaiseRewardedVideoAdStarted() => onRewardedVideoAdStartedEvent?.Invoke();
    internal static void RaiseRewardedVideoAdRewarded(IronSourcePlacement placement) => onRewardedVideoAdRewardedEvent?.Invoke(placement);
    internal static void RaiseRewardedVideoAdEnded() => onRewardedVideoAdEndedEvent?.Invoke();
    internal static void RaiseRewardedVideoAdClosed() => onRewardedVideoAdClosedEvent?.Invoke();
    internal static void RaiseRewardedVideoAdShowFailed(IronSourceError error) => onRewardedVideoAdShowFailedEvent?.Invoke(error);

    internal static void RaiseInterstitialAdReady() => onInterstitialAdReadyEvent?.Invoke();
    internal static void RaiseInterstitialAdLoadFailed(IronSourceError error) => onInterstitialAdLoadFailedEvent?.Invoke(error);
    internal static void RaiseInterstitialAdShowSucceeded() => onInterstitialAdShowSucceededEvent?.Invoke();
    internal static void RaiseInterstitialAdShowFailed(IronSourceError error) => onInterstitialAdShowFailedEvent?.Invoke(error);
    internal static void RaiseInterstitialAdOpened() => onInterstitialAdOpenedEvent?.Invoke();
    internal static void RaiseInterstitialAdClosed() => onInterstitialAdClosedEvent?.Invoke();

    internal static void RaiseOfferwallAvailable(bool available) => onOfferwallAvailableEvent?.Invoke(available);
    internal static void RaiseOfferwallOpened() => onOfferwallOpenedEvent?.Invoke();
    internal static void RaiseOfferwallShowFailed(IronSourceError error) => onOfferwallShowFailedEvent?.Invoke(error);
    internal static void RaiseOfferwallAdCredited(Dictionary<string, object> credits) => onOfferwallAdCreditedEvent?.Invoke(credits);
    internal static void RaiseOfferwallClosed() => onOfferwallClosedEvent?.Invoke();
}
