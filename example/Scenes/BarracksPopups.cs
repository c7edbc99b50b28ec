/*
 * Builds the Barracks' popups, each through Popup<T>, which makes an inactive panel under the
 * canvas (or under a given parent), adds the popup component and hands it the shared static
 * UIManager. Each method then wires that panel's buttons to the popup's own Tap methods and stores
 * the popup in a UIManager field, where the rest of the game finds it. The methods read the static
 * ui and canvas, so they only work after BuildUi has set both; BuildUi calls them one after
 * another.
 */
using UnityEngine;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The Barracks' popups and menus: the dog's popup, recruit, main menu, settings with the
    /// language list, store and gashapon.
    /// </summary>
    public static partial class BarracksScene
    {
        /// <summary>
        /// The tapped dog's popup (PopUpShiba and MenuInfoShiba on one panel): name, power bar, the
        /// next mission's cost, mission and train.
        /// </summary>
        static void ShibaPopup()
        {
            PopUpShiba pop = Popup<PopUpShiba>("ShibaPopup");
            // MenuInfoShiba goes on the popup's own object, so both components share the panel and
            // the transform t that every child below hangs from.
            MenuInfoShiba info = pop.gameObject.AddComponent<MenuInfoShiba>();
            Transform t = pop.transform;
            info.uiManager = ui;
            B.Set(info, "actionData", GameAssets.ActionCost);
            info.dogName = B.Label("DogName", t);
            info.dogLevel = B.Label("DogLevel", t);
            Title("DogPowerLabel", t, "Shiba_Power");
            info.powerBar = B.Image("PowerBar", t);
            // The false argument creates the full-bar object inactive, as Popup does for its
            // panels.
            B.Set(info, "barraFull", B.Ui("PowerBarFull", t, false));
            info.missionButton = TextButton("MissionButton", t, "Shiba_Mission", info.TapMission);
            info.anim = B.Anim(info.missionButton.gameObject, B.Clip("Mission_Alert", 0f));
            // The coin box, alert and circles are children of the mission button rather than of
            // the panel, so they move, show and hide with it; the cost label sits one level
            // deeper, under the coin box.
            info.coinBox = B.Ui("CoinBox", info.missionButton.transform);
            info.costText = B.Label("MissionCost", info.coinBox.transform);
            info.alertImage = B.Image("MissionAlert", info.missionButton.transform);
            info.circle1 = B.Image("MissionCircle1", info.missionButton.transform);
            info.circle2 = B.Image("MissionCircle2", info.missionButton.transform);
            // The popup and the info component hold the same button, so either can reach it.
            pop.missionButton = info.missionButton;
            pop.trainingButton = TextButton("TrainButton", t, "Shiba_Train", info.TapTrain);
            info.tutorial = B.Ui("ShibaPopupTutorial", t, false);
            // Unlike the recruit and menu popups, whose close buttons call HidePop, this one
            // closes through HidePopExtra(true).
            B.Button("ShibaPopupClose", t, () => pop.HidePopExtra(true));
            ui.shibaMenu = pop;
            ui.menuShibaInfo = info;
        }

        /// <summary>Recruit: the cost in diamonds and the confirm.</summary>
        static void RecruitPopup()
        {
            PopUpRecruit pop = Popup<PopUpRecruit>("RecruitPopup");
            Transform t = pop.transform;
            pop.actionCost = GameAssets.ActionCost;
            pop.backImage = B.Image("RecruitBack", t);
            Title("RecruitPopupTitle", t, "Recruit_Title");
            pop.message = B.Label("RecruitMessage", t);
            pop.currencyText = B.Label("RecruitCost", t);
            TextButton("RecruitYes", t, "Menu_Yes", pop.TapYesRecruit);
            // Cancel only hides the popup; TapYesRecruit is the only path to the recruit itself.
            TextButton("RecruitNo", t, "Menu_Cancel", pop.HidePop);
            ui.recruitMenu = pop;
        }

        /// <summary>The main menu: every screen and scene, and the wipe of the saves.</summary>
        static void MainMenu()
        {
            PopUpMenu pop = Popup<PopUpMenu>("MainMenu");
            Transform t = pop.transform;
            Title("MainMenuTitle", t, "Menu_Title");
            TextButton("MenuBarracks", t, "Menu_Barracks", pop.TapBarracks);
            TextButton("MenuShibindex", t, "Menu_Shibindex", pop.TapShibindex);
            TextButton("MenuTraining", t, "Menu_Dig", pop.TapTraining);
            TextButton("MenuControlRoom", t, "Menu_ControlRoom", pop.TapControl);
            TextButton("MenuTrophies", t, "Menu_Trophies", pop.TapTrophies);
            TextButton("MenuGashapon", t, "Gasha_Title", pop.TapGashapon);
            TextButton("MenuTreasures", t, "Menu_Treasures", pop.TapTreasures);
            TextButton("MenuSettings", t, "Menu_Settings", pop.TapSettings);
            TextButton("MenuStore", t, "Menu_Store", pop.TapStore);
            // The recruit entry reuses the recruit popup's title key and opens it through
            // TapShiba.
            TextButton("MenuRecruit", t, "Recruit_Title", pop.TapShiba);
            // The wipe button has no label child, unlike every other entry here.
            B.Button("MenuDeleteData", t, pop.DeleteData);
            TextButton("MenuClose", t, "Menu_Back", pop.HidePop);
            ui.menuGeneral = pop;
        }

        /// <summary>
        /// Settings: volume, notifications, the language list (thirteen buttons in TapLanguage's
        /// order), rate and Facebook.
        /// </summary>
        static void Settings()
        {
            SettingsUI pop = Popup<SettingsUI>("Settings");
            Transform t = pop.transform;
            Title("SettingsTitle", t, "Settings_Title");
            B.Set(pop, "settings", GameAssets.Settings);
            // Sprites appends the index to the name, so this asks for "Settings_Store0" and
            // "Settings_Store1".
            B.Set(pop, "storeSprites", Sprites("Settings_Store", 2));
            B.Set(pop, "notifSprites", Sprites("Settings_Notif", 2));
            B.Set(pop, "storeImage", B.Image("SettingsStoreImage", t));

            HelperLabel("VolumeLabel", t, "Settings_Volume");
            // The callback drops the slider value v; VolumeModify is expected to read the slider
            // itself.
            Slider volume = B.Slider("VolumeSlider", t, 1f, v => pop.VolumeModify());
            // The same slider is handed to the popup under two field names.
            B.Set(pop, "myVolume", volume);
            B.Set(pop, "mySlider", volume);

            HelperLabel("NotificationsLabel", t, "Settings_Notifications");
            Button notif = B.Button("NotificationsButton", t, pop.TapNotif);
            // The notification icon is the button's own Image, not a child.
            B.Set(pop, "notifImage", notif.GetComponent<Image>());

            HelperLabel("LanguageLabel", t, "Settings_Language");
            Button language = B.Button("LanguageButton", t, pop.TapChangeLang);
            // The current language's name is a child label of the language button.
            B.Set(pop, "languageText", B.Label("LanguageName", language.transform));

            HyperButton("RateButton", t, "Settings_Rate", pop.TapRate);
            HyperButton("FacebookButton", t, "Settings_Facebook", pop.TapFace);
            // Close goes through UIManager.ToggleSettings(false) rather than the popup's HidePop.
            HyperButton("SettingsClose", t, "Menu_Back", () => ui.ToggleSettings(false));

            // The language list is a popup nested inside the settings panel, so it is created
            // inactive under t rather than under the canvas.
            PopUp languages = Popup<PopUp>("LanguageList", t);
            // The index of each name is the id passed to TapLanguage, so English is 0 and Malay is
            // 12; inserting or reordering a name shifts every later id.
            string[] names = { "English", "Spanish", "French", "Portuguese", "Russian", "ChineseSimplified", "ChineseTraditional", "Japanese", "German", "Italian", "Korean", "Thai", "Malay" };
            for (int i = 0; i < names.Length; i++)
            {
                // A per-iteration copy: a C# for-loop variable is one shared variable, so lambdas
                // capturing i would all see 13 once the loop ends.
                int id = i;
                // The button label is the fixed English name from the array, with no localization
                // component.
                B.Label("Label", B.Button("Lang_" + names[i], languages.transform, () => pop.TapLanguage(id)).transform, names[i]);
            }
            B.Button("LanguageListClose", languages.transform, pop.CloseLangPop);
            B.Set(pop, "languagePop", languages);
            ui.popSettings = pop;
        }

        /// <summary>
        /// The store (a child of UIManager's object, where Store finds it): diamonds to coins, and the
        /// diamond packs bought through the billing (Hyper's IAP manager) with their prices.
        /// </summary>
        static void Store()
        {
            PopUp pop = Popup<PopUp>("Store");
            Transform t = pop.transform;
            // Store is added to the popup's object, and the popup is handed back to it as mypop.
            Store store = pop.gameObject.AddComponent<Store>();
            B.Set(store, "currency", GameAssets.Currency);
            B.Set(store, "mypop", pop);
            Title("StoreTitle", t, "Store_Title");
            // All three exchange buttons share one label key and differ only in the Store method
            // they call.
            TextButton("ExchangeSmall", t, "Store_Exchange", store.ChangeSmallDiamonds);
            TextButton("ExchangeMedium", t, "Store_Exchange", store.ChangeMediumDiamonds);
            TextButton("ExchangeBig", t, "Store_Exchange", store.ChangeBigDiamonds);
            TMPro.TextMeshProUGUI[] prices = new TMPro.TextMeshProUGUI[3];
            // Each price label sits on the button that buys the same pack, and its index in prices
            // matches the BuyPack argument, e.g. prices[1] belongs to BuyPack(1).
            prices[0] = B.Label("BuySmallBoxPrice", B.Button("BuySmallBox", t, () => store.BuyPack(0)).transform);
            prices[1] = B.Label("BuyMediumBoxPrice", B.Button("BuyMediumBox", t, () => store.BuyPack(1)).transform);
            prices[2] = B.Label("BuyBigBoxPrice", B.Button("BuyBigBox", t, () => store.BuyPack(2)).transform);
            B.Set(store, "currenciesTexts", prices);
            // Close goes through UIManager.ToggleStore(false), which the side store button also
            // calls with true.
            TextButton("StoreClose", t, "Menu_Back", () => ui.ToggleStore(false));
            ui.storePop = pop;
        }

        /// <summary>
        /// The gashapon popup (OpenedGashapon): the machine, whose "Open" clip plays its sounds as
        /// events (GashaAnim), takes the prize; the time left while closed.
        /// </summary>
        static void GashaponPopup()
        {
            OpenedGashapon pop = Popup<OpenedGashapon>("Gashapon");
            Transform t = pop.transform;
            pop.gashapon = GameAssets.Gashapon;
            Title("GashaponTitle", t, "Gasha_Title");
            Button machine = B.Button("GashaMachine", t, pop.TapMachine);
            // Unity delivers animation events to components on the Animator's own object, so
            // GashaAnim must sit on the machine object that gets the animator below.
            machine.gameObject.AddComponent<GashaAnim>();
            pop.machineAnim = B.Anim(machine.gameObject, B.Clip("Gasha_Idle", 0f),
                B.Clip("Gasha_Open", 1.5f, "Open", "PlayPawInG", "PlayPawOutG", "PlayBall", "PlayPaper"));
            pop.timeText = B.Label("GashaTime", t);
            TextButton("GashaClose", t, "Menu_Back", () => ui.ToggleGashapon(false));
            ui.gashaponPop = pop;
            // The same popup is stored in two UIManager fields.
            ui.openedGasha = pop;
        }
    }
}
