/*
 * Builds the managers test panel and the cross-promotion widgets. Build calls
 * PersistentScene.Build first, so the Hyper managers the buttons drive exist even when this is the
 * first scene loaded. Each button is then wired straight to a ManagersTest method or a short
 * lambda. CrossPromoScreen holds the factories for the three cross-promotion widgets.
 * PersistentScene uses its Interstitial with the tutorial key, while this panel builds all three
 * and passes "Skip".
 */
using HyperStore;
using RensaVia.AudioManagement;
using RensaVia.Http;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// "ManagersTest": the framework's test panel, a button for each of ManagersTest's calls on
    /// Hyper's managers, the promo-code fields and the cross-promotion widgets. The Barracks'
    /// managers stay loaded behind it; escape from an empty popup stack asks to leave the app.
    /// </summary>
    public static class TestPanelScene
    {
        public static void Build()
        {
            // Runs before the panel is made, so the managers exist before any button can reach
            // them. If they were built earlier, this returns at once.
            PersistentScene.Build();
            Canvas canvas = B.Canvas("TestCanvas");
            Transform panel = B.Ui("ManagersPanel", canvas.transform).transform;
            ManagersTest test = panel.gameObject.AddComponent<ManagersTest>();

            test.videoAdButton = B.Button("VideoAd", panel, test.ShowVideoAd);
            test.videoAdTitle = B.Label("VideoAdTitle", test.videoAdButton.transform, "Reward Avaible : True");
            B.Button("Interstitial", panel, test.ShowInterstitial);
            B.Button("Offerwall", panel, test.ShowOfferwall);
            test.surveyButton = B.Button("Survey", panel, test.ShowSurveyWall);
            test.hotSurveyTag = B.Label("HotSurvey", test.surveyButton.transform, "HOT").gameObject;

            test.purchaseButton01 = Purchase("Purchase01", panel, IAP_Product.SmallBox);
            test.purchaseButton02 = Purchase("Purchase02", panel, IAP_Product.MediumBox);
            test.purchaseButton03 = Purchase("Purchase03", panel, IAP_Product.BigBox);
            // Reads the subscription state when the button is clicked, not when the panel is
            // built.
            test.subscriptionButton = B.Button("Subscription", panel, () => Debug.Log("Subscribed: " + Hyper.IAP.IsSubcribed()));

            B.Button("RateMe", panel, test.CallRateMePopup);
            B.Button("Notification", panel, test.CallNotification);
            B.Button("Screenshot", panel, test.TakeScreenshoot);
            B.Button("PortionShot", panel, test.TakePortionShoot);
            B.Button("SecondCameraShot", panel, test.TakeSecondCameraShoot);
            B.Button("GameServices", panel, test.StartGameServices);
            B.Button("AudioManager", panel, test.TestAudioManager);
            B.Button("PlayMusic", panel, () => test.PlayBGM("Main"));
            B.Button("StopMusic", panel, test.StopAll);
            B.Button("SimpleAlert", panel, test.OpenSimpleAlert);
            // Both names are popups that PersistentScene caches in its popup controller.
            B.Button("AlertByName", panel, () => test.OpenAlertByName("ModalPopup"));
            B.Button("ConfirmAlert", panel, test.OpenConfirmAlert);
            B.Button("GeneralPopup", panel, () => test.OpenGeneralPopup("ModalWithClosePopup"));
            B.Button("LogFirEvent", panel, test.LogFirEvent);
            B.Button("LogLoginEvent", panel, test.LogLoginEvent);
            // The managers outlive this load because Keep marked their roots with
            // DontDestroyOnLoad.
            B.Button("Barracks", panel, () => UnityEngine.SceneManagement.SceneManager.LoadScene(UIManager.sceneBarracks));

            // The framework's settings controls: notifications and a volume slider per channel.
            B.Toggle("NotificationsToggle", panel, false).gameObject.AddComponent<ToggleNotifications>();
            // Each slider controls one audio channel: MUSIC here and SFX below.
            B.Set(B.Slider("MusicVolume", panel, 1f).gameObject.AddComponent<AudioSliderControl>(), "_audioChannel", ACollectionGroup.MUSIC);
            B.Set(B.Slider("SfxVolume", panel, 1f).gameObject.AddComponent<AudioSliderControl>(), "_audioChannel", ACollectionGroup.SFX);

            // Promo codes: the game's field (HyperNetActions) and the framework's password request.
            panel.gameObject.AddComponent<HyperNetActions>();
            TMP_InputField promo = B.Ui("PromoCode", panel).AddComponent<TMP_InputField>();
            HyperNetInputField promoField = promo.gameObject.AddComponent<HyperNetInputField>();
            promoField.secretKeys = new[] { new SecretPassword { secret = "BARKBARK", roomID = 1, secretID = 1, itemIDs = new[] { 1 }, answer = "Woof!" } };
            B.Button("SendPromoCode", panel, promoField.CallPromoCode);

            TMP_InputField password = B.Ui("Password", panel).AddComponent<TMP_InputField>();
            // The request sits on the panel and reads the second input field. It reports through
            // the two events built below, each of which calls a ManagersTest handler.
            HttpPasswordRequest request = panel.gameObject.AddComponent<HttpPasswordRequest>();
            B.Set(request, "_inputField", password);
            B.Set(request, "_acceptButton", B.Button("SendPassword", panel, null));
            OnRewardResponse onSuccess = new OnRewardResponse();
            onSuccess.AddListener(test.OnPasswordSuccess);
            B.Set(request, "OnRequestSuccess", onSuccess);
            UnityEngine.Events.UnityEvent onError = new UnityEngine.Events.UnityEvent();
            onError.AddListener(test.OnPasswordError);
            B.Set(request, "OnRequestError", onError);

            Transform cross = B.Ui("CrossPromotion", canvas.transform).transform;
            CrossPromoScreen.Banners(cross);
            CrossPromoScreen.List(cross, 3);
            // The instance is looked up at click time, after the persistent HyperCrossActions has
            // been created, rather than when the panel is built.
            B.Button("GetGames", cross, () => HyperCrossActions.instance.GetGames());
            // Made last so that, as the later sibling, the full-screen promo draws over the
            // banners and the list.
            CrossPromoScreen.Interstitial(cross, "Skip");
        }

        /// <summary>The panel's purchase buttons buy a pack at the billing stand-in and log the answer.</summary>
        static Button Purchase(string name, Transform parent, IAP_Product product)
        {
            // Each lambda captures its own product argument, so a button's log names that button's
            // pack.
            return B.Button(name, parent, () => Hyper.IAP.PurchaseProduct(product,
                p => Debug.Log("Purchased " + product), p => Debug.Log("Purchase failed " + product)));
        }
    }

    /// <summary>The cross-promotion widgets: full-screen promo, banners and the games list.</summary>
    public static class CrossPromoScreen
    {
        /// <summary>
        /// The game name given to both the interstitial and the banners.
        /// </summary>
        public const string GameName = "Dog Squad";

        /// <summary>The promo shown over everything once the game list and its picture arrive.</summary>
        public static HyperCrossInterstatial Interstitial(Transform parent, string tutorialKey)
        {
            // The component sits on an active root, while its visible part, uiGO, starts inactive.
            // The close button hides only that part, so the component keeps running.
            GameObject root = B.Ui("CrossInterstitial", parent);
            HyperCrossInterstatial interstitial = root.AddComponent<HyperCrossInterstatial>();
            GameObject ui = B.Ui("InterstitialUI", root.transform, false);
            // The full-screen button is the promo's background, and tapping it calls ClickPromo.
            GameObject background = B.Button("InterstitialPromo", ui.transform, interstitial.ClickPromo).gameObject;
            B.Button("CloseInterstitial", ui.transform, () => ui.SetActive(false));
            B.Set(interstitial, "background", background);
            B.Set(interstitial, "uiGO", ui);
            interstitial.gameName = GameName;
            interstitial.tutorialFinishedPlayerPrefsKey = tutorialKey;
            return interstitial;
        }

        public static HyperCrossPromo Banners(Transform parent)
        {
            GameObject root = B.Ui("CrossBanners", parent);
            HyperCrossPromo promo = root.AddComponent<HyperCrossPromo>();
            promo.gameName = GameName;
            promo.banners = new GameObject[3];
            for (int i = 0; i < promo.banners.Length; i++)
            {
                // Copied on each pass so that each banner's click passes its own index: 0, 1 or 2.
                // Capturing i directly would give every lambda the loop's final value, 3.
                int index = i;
                promo.banners[i] = B.Button("Banner" + (i + 1), root.transform, () => promo.ClickBannerPromo(index)).gameObject;
            }
            return promo;
        }

        public static HyperCrossList List(Transform parent, int count)
        {
            GameObject root = B.Ui("CrossList", parent);
            HyperCrossList list = root.AddComponent<HyperCrossList>();
            list.items = new HyperCrossGameObject[count];
            for (int i = 0; i < count; i++)
            {
                GameObject item = B.Ui("Game" + (i + 1), root.transform);
                HyperCrossGameObject game = item.AddComponent<HyperCrossGameObject>();
                game.storeIcon = B.Image("Icon", item.transform).gameObject.AddComponent<HyperCrossGameIcon>();
                // The Text and HyperCrossGameName are added to the same Name object, so the
                // game-name component sits beside its Text.
                game.gameName = B.Ui("Name", item.transform).AddComponent<Text>().gameObject.AddComponent<HyperCrossGameName>();
                game.installButton = B.Button("Install", item.transform, null).gameObject.AddComponent<HyperCrossInstallButton>();
                list.items[i] = game;
            }
            return list;
        }
    }
}
