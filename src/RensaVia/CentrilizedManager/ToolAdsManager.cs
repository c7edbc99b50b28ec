/*
 * Routes ad and survey events from two serialized components to game code. Init attaches handlers
 * to both components once, and OnDisable detaches them. Availability changes and credit or reward
 * amounts are re-raised as this class's own events, so any number of listeners can hear them.
 * Video end, interstitial and survey open or close notifications instead go to single callbacks
 * that callers hand in with the show or load calls. Each such callback is cleared after it fires
 * once. Calls that need a component that is not assigned do nothing.
 */
using System;
using RensaVia.CentrilizedManager;
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    public class ToolAdsManager : HyperToolManager
    {
        /// <summary>
        /// Source of video, offerwall and interstitial events. When it is unassigned, Init logs a
        /// warning and every call that needs it does nothing, though the editor checks still report
        /// ads as available.
        /// </summary>
        [SerializeField] private IronSourceAdsManager _adsManager;
        /// <summary>
        /// Source of survey events. When it is unassigned, LoadSurvey does nothing and no survey
        /// events are raised.
        /// </summary>
        [SerializeField] private TapResearchAdsManager _surveyManager;
        
        /// <summary>
        /// Single-slot callbacks: each holds at most one pending action, and a new request
        /// overwrites the previous one. The matching handler clears its slot right after invoking
        /// it.
        /// </summary>
        private Action _videoEndCallback;
        private Action _onIntertitialClickCallback;
        private Action _onInterstitialLoadedCallback;
        private Action _onInterstitialShowedCallback;
        private Action _onInterstitialClosedCallback;
        private Action _onSurveyLoadedCallback;
        private Action _onSurveyClosedCallback;

        public delegate void OnOfferwallAddCredit(int ammount);
        public event OnOfferwallAddCredit onOfferwallCreditAvaible;

        public delegate void OnRewardAvaible(bool avaible);
        public event OnRewardAvaible onVideoAdAvaible;

        public delegate void OnSurveyAvailable(bool available);
        public event OnSurveyAvailable onHotSurveyAvailable;
        public event OnSurveyAvailable onSurveyAvailable;

        public delegate void OnSurveyReward(int ammount);
        public event OnSurveyReward onSurveyRewardReceived;

        
        /// <summary>
        /// Set once Init has attached handlers, so repeat Init calls return early. OnDisable clears
        /// it when it detaches the ads handlers.
        /// </summary>
        private bool itsSubscribed;

        /// <summary>
        /// The survey handlers are removed without checking itsSubscribed. This is harmless,
        /// because removing a delegate that was never added leaves a C# event unchanged.
        /// </summary>
        private void OnDisable()
        {
            if (itsSubscribed && _adsManager != null)
            {
                _adsManager.onAdAvaible -= OnAdStatusChanged;
                _adsManager.onOfferwallCreditAvaible -= OnOfferwallCreditReceived;
                _adsManager.onVideoAdHasEnded -= OnVideoHasFinished;
                _adsManager.onInterstitialClicEvent -= OnInterstitialClicked;
                _adsManager.onInterstitialLoaded -= OnInterstitialLoaded;
                _adsManager.onInterstitialOpened -= OnInterstitialShowed;
                _adsManager.onInterstitialClosed -= OnInterstitialClosed;
                itsSubscribed = false;
            }
            
            if (_surveyManager != null)
            {
                _surveyManager.onSurveyAvailable -= OnNormalSurveyStatusChanged;
                _surveyManager.onHotSurveyAvailable -= OnHotSurveyStatusChanged;
                _surveyManager.onSurveylOpen -= OnSurveyLoaded;
                _surveyManager.onSurveyDismiss -= OnSurveyClosed;
                _surveyManager.onSurveyReward -= OnSurveyCreditReceived;
            }
        }

        public override void Init()
        {
            Debug.Log("Init On Ads Manager");
            // HyperManager and Hyper both call Init: the handlers are attached on the first call only.
            if (itsSubscribed)
                return;
            if (_adsManager != null)
            {
                _adsManager.onAdAvaible += OnAdStatusChanged;
                _adsManager.onOfferwallCreditAvaible += OnOfferwallCreditReceived;
                _adsManager.onVideoAdHasEnded += OnVideoHasFinished;

                _adsManager.onInterstitialClicEvent += OnInterstitialClicked;
                _adsManager.onInterstitialLoaded += OnInterstitialLoaded;
                _adsManager.onInterstitialOpened += OnInterstitialShowed;
                _adsManager.onInterstitialClosed += OnInterstitialClosed;
            }
            else
            {
                Debug.LogWarning("AdsManager is null/Empty");
            }
            
            if (_surveyManager != null)
            {
                _surveyManager.onSurveyAvailable += OnNormalSurveyStatusChanged;
                _surveyManager.onHotSurveyAvailable += OnHotSurveyStatusChanged;
                _surveyManager.onSurveylOpen += OnSurveyLoaded;
                _surveyManager.onSurveyDismiss += OnSurveyClosed;
                _surveyManager.onSurveyReward += OnSurveyCreditReceived; 
            }
            else
            {
                Debug.LogWarning("SurveyManager is null/Empty");
            }

            itsSubscribed = true;
        }
        
        #region Videos
        /// <summary>
        /// The callback is stored before the ads manager is checked, so with no manager it stays
        /// pending until a later call overwrites it. If this is called twice before a video ends,
        /// only the second callback fires.
        /// </summary>
        public void ShowVideoAd(Action callback)
        {
            _videoEndCallback = callback;
            if (_adsManager != null)
                _adsManager.ShowVideo();
        }

        public void ShowOfferwall()
        {
            if (_adsManager != null)
                _adsManager.ShowOfferwall();
        }

        /// <summary>
        /// The callback fires on the first interstitial click only and is then cleared, so it must
        /// be set again for later clicks.
        /// </summary>
        public void SetInterstitialClickAction(Action onClickCallback)
        {
            _onIntertitialClickCallback = onClickCallback;
        }
        
        public void CheckOfferwallCredits()
        {
            if (_adsManager != null)
                _adsManager.GetOfferWallCredits();
        }

        /// <summary>
        /// In the Unity editor this always returns true, so editor flows reach ShowVideoAd with no
        /// ad loaded. On device it returns the ads manager's adReady flag, or false when there is
        /// no manager.
        /// </summary>
        public bool IsAdAvaible()
        {
            if (Application.isEditor)
                return true;

            return _adsManager != null && _adsManager.adReady;
        }
        
        public bool IsInterstitialAvaible()
        {
            if (Application.isEditor)
                return true;
            
            return _adsManager != null && _adsManager.interstitialReady;
        }

        /// <summary>
        /// Unlike ShowVideoAd, the callbacks are stored only when the ads manager exists, so with
        /// none of them kept, none ever fires. Each one fires at most once, for the next matching
        /// event. A second loaded event without a new LoadInterstitial call invokes nothing.
        /// </summary>
        public void LoadInterstitial(Action OnLoaded, Action OnShow, Action OnClose)
        {
            if (_adsManager != null)
            {
                _onInterstitialLoadedCallback = OnLoaded;
                _onInterstitialShowedCallback = OnShow;
                _onInterstitialClosedCallback = OnClose;
                _adsManager.LoadInterstitial();
            }
        }

        /// <summary>
        /// The slot is cleared after the callback returns. If the callback itself calls
        /// LoadInterstitial, the new OnLoaded it registers is cleared as well.
        /// </summary>
        private void OnInterstitialLoaded()
        {
            if (_onInterstitialLoadedCallback != null)
            {
                _onInterstitialLoadedCallback();
                _onInterstitialLoadedCallback = null;
            }
        }
        
        private void OnInterstitialShowed()
        {
            if (_onInterstitialShowedCallback != null)
            {
                _onInterstitialShowedCallback();
                _onInterstitialShowedCallback = null;
            }
        }
        
        private void OnInterstitialClosed()
        {
            if (_onInterstitialClosedCallback != null)
            {
                _onInterstitialClosedCallback();
                _onInterstitialClosedCallback = null;
            }
        }
        
        private void OnInterstitialClicked()
        {
            if (_onIntertitialClickCallback != null)
            {
                _onIntertitialClickCallback();
                _onIntertitialClickCallback = null;
            }
        }
        private void OnVideoHasFinished()
        {
            if (_videoEndCallback != null)
            {
                _videoEndCallback();
                _videoEndCallback = null;
            }
        }

        /// <summary>
        /// Availability is broadcast to every onVideoAdAvaible subscriber rather than to a stored
        /// callback, and nothing is raised when there are none.
        /// </summary>
        private void OnAdStatusChanged(bool status)
        {
            if (onVideoAdAvaible != null)
                onVideoAdAvaible(status);
        }

        /// <summary>
        /// Credit amounts reported by the ads manager are passed on unchanged to every
        /// onOfferwallCreditAvaible subscriber. This handler stays attached, so each credit report
        /// is forwarded.
        /// </summary>
        private void OnOfferwallCreditReceived(int ammount)
        {
            if (onOfferwallCreditAvaible != null)
                onOfferwallCreditAvaible(ammount);
        }
        #endregion
        
        #region Surveys
        /// <summary>
        /// Both callbacks are optional, and passing null clears a pending one. They are stored only
        /// when the survey manager exists, and each fires once, on the next open or dismiss event.
        /// </summary>
        public void LoadSurvey(Action OnLoaded = null, Action OnClose = null)
        {
            if (_surveyManager != null)
            {
                _onSurveyLoadedCallback = OnLoaded;
                _onSurveyClosedCallback = OnClose;
                _surveyManager.ShowSurveyWall();
            }
        }

        /// <summary>
        /// Normal availability goes only to onSurveyAvailable, and hot availability goes only to
        /// onHotSurveyAvailable. A listener on one event does not hear the other.
        /// </summary>
        private void OnNormalSurveyStatusChanged(bool status)
        {
            if (onSurveyAvailable != null)
                onSurveyAvailable(status);
        }
        
        private void OnHotSurveyStatusChanged(bool status)
        {
            if (onHotSurveyAvailable != null)
                onHotSurveyAvailable(status);
        }
        
        private void OnSurveyLoaded()
        {
            if (_onSurveyLoadedCallback != null)
            {
                _onSurveyLoadedCallback();
                _onSurveyLoadedCallback = null;
            }
        }
        
        private void OnSurveyClosed()
        {
            if (_onSurveyClosedCallback != null)
            {
                _onSurveyClosedCallback();
                _onSurveyClosedCallback = null;
            }
        }
        
        /// <summary>
        /// Reward amounts go to every onSurveyRewardReceived subscriber. Unlike the survey open and
        /// close callbacks, this is not cleared, so it reaches subscribers for every reward.
        /// </summary>
        private void OnSurveyCreditReceived(int ammount)
        {
            if (onSurveyRewardReceived != null)
                onSurveyRewardReceived(ammount);
        }
        #endregion
    }
}
