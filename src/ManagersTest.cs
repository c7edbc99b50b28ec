/*
 * A test panel of UI handlers that drives the Hyper framework's services: video ads,
 * interstitials, offerwall, surveys, rate-me, notifications, screenshots, game services, audio and
 * popups. Start sets the reward and survey controls from the ad service's current state, then
 * subscribes to its availability and reward events, and OnDisable removes those handlers. Most
 * public methods forward one button press to one Hyper call, and the ad and popup callbacks mostly
 * just log. The popup methods fetch a popup from Hyper.PopUp by type or name, set its callbacks
 * and texts, and push it with PushNavigationItem; the confirm, modal and from-resources popups
 * form a chain, each pushed from the previous one's accept handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using TMPro;

using RensaVia.Http;
using RensaVia.CentrilizedManager;
using RensaVia.AudioManagement;



public class ManagersTest : MonoBehaviour
{
    [Header("General Metrics")]
    public Button videoAdButton;
    public TextMeshProUGUI videoAdTitle;

    public Button purchaseButton01;
    public Button purchaseButton02;
    public Button purchaseButton03;

    public Button subscriptionButton;

    public Button surveyButton;
    public GameObject hotSurveyTag;

    private void Start()
    {
        // Outside the editor the reward button starts as the ad service stands now (its
        // availability event only reports changes); in the editor it keeps its scene state.
        if (!Application.isEditor && videoAdButton != null && videoAdTitle != null)
        {
            // The button state and the label each query the ad service's current availability.
            videoAdButton.interactable = Hyper.Ads.IsAdAvaible();
            videoAdTitle.text = string.Format("Reward Avaible : {0}", Hyper.Ads.IsAdAvaible());
        }

        // Subscribed after the initial read, so later availability changes update the button and
        // label.
        Hyper.Ads.onVideoAdAvaible += OnVideoAvaible;

        // The survey button starts as the survey service stands now, then follows the events below.
        ShowSurveyButton(TapResearchAdsManager.canShowSurveyWall);
        // The hot-survey tag starts hidden and shows only once onHotSurveyAvailable reports true.
        ShowHotSurveyTag(false);

        Hyper.Ads.onSurveyAvailable += ShowSurveyButton;
        Hyper.Ads.onHotSurveyAvailable += ShowHotSurveyTag;

        Hyper.Ads.onSurveyRewardReceived += SurveyReward;

        Debug.Log(this + "Play Music");
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
        // Removes the handlers added in Start.
        Hyper.Ads.onVideoAdAvaible -= OnVideoAvaible;
        Hyper.Ads.onSurveyAvailable -= ShowSurveyButton;
        Hyper.Ads.onHotSurveyAvailable -= ShowHotSurveyTag;
        Hyper.Ads.onSurveyRewardReceived -= SurveyReward;
    }


    //Video Ad
    private void OnVideoAvaible(bool avaible)
    {
        // The label queries the service again instead of using the passed flag.
        if (videoAdButton != null)
        {
            videoAdButton.interactable = avaible;
            videoAdTitle.text = string.Format("Reward Avaible : {0}", Hyper.Ads.IsAdAvaible());
        }
    }

    public void CallRateMePopup()
    {
        Hyper.RateMe.CallPopup();
    }

    public void CallNotification()
    {
        // Passes fixed arguments, so every press requests the same notification text.
        Hyper.Notifications.CreateNotification(30, "Custom Notification 01", "Hyperframework");
    }

    public void TakeScreenshoot()
    {
        Hyper.Share.TakeFullScreenshoot();
    }

    public void TakePortionShoot()
    {
        Hyper.Share.TakeRectTransformScreenshoot();
    }

    public void TakeSecondCameraShoot()
    {
        Hyper.Share.TakeSecondCameraScreenshoot();
    }

    public void StartGameServices()
    {
        Hyper.GameServices.InitServices();
    }


    public void TestAudioManager()
    {
        Hyper.AudioManager.PlaySoundFromCollection(ACollectionType.Miaus);
    }

    public void PlayBGM(string musicName)
    {
        // The track is chosen by the string argument, which is passed unchanged to PlayMusic.
        Hyper.AudioManager.PlayMusic(musicName);
    }

    public void StopAll()
    {
        Hyper.AudioManager.StopMusic();
    }



    public void ShowVideoAd()
    {
        // OnAdVideoEnds is handed over as the completion callback and only logs.
        Hyper.Ads.ShowVideoAd(OnAdVideoEnds);
    }

    public void ShowInterstitial()
    {
        // Three callbacks are passed in order: loaded, opened, closed; each only logs.
        Hyper.Ads.LoadInterstitial(OnInterstitialLoaded, OnInterstitialOpen, OnInterstitialClosed);
    }

    public void ShowOfferwall()
    {
        Hyper.Ads.ShowOfferwall();
    }

    private void OnAdVideoEnds() {
        Debug.Log("Video Reward!");
    }

    private void OnInterstitialClosed() {
        Debug.Log("Interstitial Closed!");
    }

    private void OnInterstitialLoaded() {
        Debug.Log("Interstitial Loaded!");
    }

    private void OnInterstitialOpen() {
        Debug.Log("Interstitial Reward!");
    }

    public void ShowSurveyWall()
    {
        // The survey wall gets open and close callbacks that only log.
        Hyper.Ads.LoadSurvey(OnSurveyOpen, OnSurveyClosed);
    }

    void OnSurveyOpen()
    {
        Debug.Log("Interstitial Reward!");
    }

    void OnSurveyClosed()
    {
        Debug.Log("Interstitial Closed!");
    }

    void ShowSurveyButton(bool value)
    {
        // Called from Start with the current survey state and then by onSurveyAvailable.
        surveyButton.interactable = value;
    }

    void ShowHotSurveyTag(bool value)
    {
        hotSurveyTag.SetActive(value);
    }

    void SurveyReward(int value)
    {
        Debug.Log("Survey rewarded: " + value);
    }


    public void OpenSimpleAlert()
    {
        // Looked up by a fixed name and cast; when the lookup returns null, nothing is shown.
        ModalPopup simpleAlert = (ModalPopup) Hyper.PopUp.GetPopup<ModalPopup>("LanguageModalPopup");
        if (simpleAlert != null)
        {
            simpleAlert.SetOpenCloseCallbacks(OnAlertOpen, OnAlertClosed);
            // Accepting calls PopNavigationItem directly, with no handler of its own.
            simpleAlert.SetOnAccept(Hyper.PopUp.PopNavigationItem);
            Hyper.PopUp.PushNavigationItem(simpleAlert);
        }
    }

    /// <summary>
    /// Accept handler for OpenAlertByName; it has the same effect as passing PopNavigationItem
    /// directly.
    /// </summary>
    void OnAlertButtonPressed()
    {
        Hyper.PopUp.PopNavigationItem();
    }

     void OnAlertOpen()
    {
        Debug.Log("On Alert Opened");
    }

    void OnAlertClosed()
    {
        Debug.Log("On Alert Closed");
    }


    public void OpenAlertByName(string name)
    {
        ModalPopup simpleAlert = (ModalPopup)Hyper.PopUp.GetPopup<ModalPopup>(name);
        if (simpleAlert != null)
        {
            simpleAlert.SetOnAccept(OnAlertButtonPressed);
            Hyper.PopUp.PushNavigationItem(simpleAlert);
        }
    }

    public void OpenConfirmAlert()
    {
        // Fetched by type alone, with no name.
        ConfirmationPopup confirmationAlert = (ConfirmationPopup)Hyper.PopUp.GetPopup<ConfirmationPopup>();
        if (confirmationAlert != null)
        {
            confirmationAlert.SetOnAccept(OnConfirmationAccept);
            confirmationAlert.SetOnCancel(OnConfirmationCancel);

            // Texts are set before the push.
            confirmationAlert.title.text = "Anuncio";
            confirmationAlert.message.text = "¿Quieres ver un anuncio?";
            confirmationAlert.cancelTitle.text = "No";
            confirmationAlert.acceptTitle.text = "Yes";
            Hyper.PopUp.PushNavigationItem(confirmationAlert);
        }
    }

    void OnConfirmationCancel()
    {
        Debug.Log("Confirmation Cancel");
        // Cancel logs first, then pops one navigation item.
        Hyper.PopUp.PopNavigationItem();
    }
    
    void OnConfirmationAccept()
    {
        // The modal is pushed without popping the confirmation first.
        ModalPopup modal = (ModalPopup) Hyper.PopUp.GetPopup<ModalPopup>();
        if (modal != null)
        {  
            modal.SetOpenCloseCallbacks(() =>
            {
                Debug.Log("Modal on Open");
            }, 
                () =>{
                Debug.Log("Modal on Close");
                });

            modal.SetOnAccept(OnModalConfirm);

            modal.title.text = "Modal Dialog";
            modal.message.text = "Lorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. ";
            Hyper.PopUp.PushNavigationItem(modal); 
        }
    }

    void OnModalConfirm()
    {
        // Third step of the chain; both buttons call CloseAll instead of popping a single item.
        ConfirmationPopup fromResource = (ConfirmationPopup) Hyper.PopUp.GetPopup<ConfirmationPopup>();
        if (fromResource != null)
        {
            fromResource.SetOnAccept(Hyper.PopUp.CloseAll);
            fromResource.SetOnCancel(Hyper.PopUp.CloseAll);
            Hyper.PopUp.PushNavigationItem(fromResource);
            // Here the callbacks are cleared and the texts set after the push, unlike the other
            // popups.
            fromResource.SetOpenCloseCallbacks(null, null);

            fromResource.title.text = "From Resources";
            fromResource.message.text = "Item dinamicaly instantiated from resources";
            fromResource.acceptTitle.text = "OK";
            fromResource.cancelTitle.text = "Buuu";
        }
    }

    public void OpenGeneralPopup(string popupname)
    {
        // The name comes from the caller; both accept and close pop one navigation item.
        ModalWithClosePopup popd = (ModalWithClosePopup) Hyper.PopUp.GetPopup<ModalWithClosePopup>(popupname);
        if (popd != null)
        {
            popd.SetOnAccept(Hyper.PopUp.PopNavigationItem);
            popd.SetonClose(Hyper.PopUp.PopNavigationItem);
            Hyper.PopUp.PushNavigationItem(popd);
        }
    }

    public void OnPasswordSuccess(RewardResponse res)
    {
        // Reads only the first entry of res.data; an empty data list makes this indexing throw.
        Debug.Log("Success : " + res.data[0].reward_name);
        Debug.Log("Quantity : " + res.data[0].quantity);
        Debug.Log("Message : " + res.data[0].reply);
    }

    public void OnPasswordError()
    {
        Debug.Log("Password Error");
    }

    public void LogFirEvent()
    {
        
    }

    public void LogLoginEvent()
    {
        
    }
}
