using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// Scene 1, "Barracks": UIManager on the scene's canvas with the HUD, every popup and menu, the
    /// reward and mission effects, the tutorial and the scene-change curtain; the room with its dogs,
    /// the recruit and gashapon machines, the TVs, the props and the collectibles. The other scenes
    /// take the same UI without the room (BuildUi(false)). Split by area over BarracksScene*.cs.
    /// </summary>
    public static partial class BarracksScene
    {
        static UIManager ui;
        static Transform canvas;

        /// <summary>
        /// The scene's objects come before the managers that a first load makes: UIManager must have
        /// started (its action list) before MissionsController's Start asks it to update the actions.
        /// </summary>
        public static void Build()
        {
            BuildUi(true);
            PersistentScene.Build();
        }

        /// <summary>
        /// The scene's UIManager with all it reads. With room false (minigame and other scenes) there
        /// is no room, no machines and no TV, and UIManager.isMinigame is ticked.
        /// </summary>
        public static UIManager BuildUi(bool room)
        {
            Canvas c = B.Canvas("UIManager");
            canvas = c.transform;
            ui = c.gameObject.AddComponent<UIManager>();
            ui.chests = GameAssets.Chests;
            ui.shibaM = GameAssets.Shibas;
            ui.headManager = GameAssets.Heads;
            ui.cutsceneM = GameAssets.Cutscenes;
            ui.shibaSelection = GameAssets.ShibaSelection;
            ui.currency = GameAssets.Currency;
            ui.collectiblesM = GameAssets.Collectibles;
            ui.generalData = GameAssets.General;
            ui.gashapon = GameAssets.Gashapon;
            ui.setttings = GameAssets.Settings;
            ui.isMinigame = !room;
            ui.morphingTime = B.Make<MorphingTime>("MorphingTime", canvas);
            B.Make<EventSystem>("EventSystem");
            // Deletes every save when the menu raises DeleteSaveData.DeleteData.
            B.Make<DeleteSaveData>("DeleteSaveData");

            Cameras(room);
            Hud();
            Map();
            Loading();
            ShibaPopup();
            RecruitPopup();
            MainMenu();
            Settings();
            Store();
            Shibindex();
            TreasureIndex();
            TrophyCase();
            GashaponPopup();
            Boosters();
            MissionEffects();
            if (room)
            {
                Room();
            }
            else
            {
                ui.collectibleParent = B.Go("Collectibles").transform;
                ui.recruitParticles = B.Go("RecruitParticles", null, false);
            }
            Tutorial(room);
            return ui;
        }

        /// <summary>The room's camera (tagged main), the UI camera, drag, pinch and bounds.</summary>
        static void Cameras(bool room)
        {
            ui.myCamera = B.Make<Camera>("Main Camera");
            ui.myCamera.tag = "MainCamera";
            ui.myCamera.orthographicSize = ui.zoomOut;
            ui.myCamera.transform.position = new Vector3(0f, 0f, -10f);
            B.Set(ui.myCamera.gameObject.AddComponent<CameraManipulation>(), "uiManager", ui);

            ui.uiCamera = B.Make<Camera>("UI Camera");
            ui.uiCamera.orthographicSize = ui.zoomOut;

            if (room)
            {
                // The room's floor takes the drags and bounds the camera.
                GameObject floor = B.Go("RoomFloor");
                floor.transform.position = new Vector3(0f, 0f, 5f);
                floor.AddComponent<SpriteRenderer>().sprite = B.Sprite("Barracks_Floor");
                BoxCollider2D box = floor.AddComponent<BoxCollider2D>();
                box.size = new Vector2(60f, 80f);
                CameraDrag drag = floor.AddComponent<CameraDrag>();
                drag.uiManager = ui;
                drag.myCamera = ui.myCamera;
                // The inspector's speed: the drag moves the camera by speed x viewport delta x frame time.
                drag.dragSpeed = 400f;
                drag.particlePaw = B.Go("PawParticle", null, false);

                CameraBounds bounds = ui.myCamera.gameObject.AddComponent<CameraBounds>();
                bounds.linkedCamera = ui.myCamera;
                bounds.boxCollider = box;
            }
        }

        /// <summary>
        /// The HUD (GeneralMenu): the wallet; on top the menu button, which also closes the store,
        /// gashapon and trophy case (their icons), and the map button; the action panels at the
        /// bottom; the side buttons.
        /// </summary>
        static void Hud()
        {
            GeneralMenu menu = B.Make<GeneralMenu>("HUD", canvas);
            ui.menuG = menu;

            GameObject wallet = B.Ui("Wallet", menu.transform);
            ui.coinsText = B.Label("CoinsText", wallet.transform, "0");
            ui.diamondsText = B.Label("DiamondsText", wallet.transform, "0");

            menu.topUI = B.Ui("TopUI", menu.transform);
            Button menuButton = B.Button("MenuButton", menu.topUI.transform, ui.ToggleMainMenu);
            menu.menuButton = menuButton.gameObject;
            menu.storeIcon = B.Ui("StoreCloseIcon", menuButton.transform, false);
            menu.gashaIcon = B.Ui("GashaCloseIcon", menuButton.transform, false);
            menu.treasureIcon = B.Ui("TrophyCloseIcon", menuButton.transform, false);
            Button mapButton = B.Button("MapButton", menu.topUI.transform, ui.OpenMapCanvas);
            menu.mapIcon = B.Ui("MapIcon", mapButton.transform);
            menu.mapCloseIcon = B.Ui("MapCloseIcon", mapButton.transform, false);

            menu.bottomUI = B.Ui("BottomUI", menu.transform);
            ActionPanels(menu.bottomUI.transform);

            menu.buttons = B.Ui("SideButtons", menu.transform);
            B.Button("StoreButton", menu.buttons.transform, () => ui.ToggleStore(true));
        }

        /// <summary>The map canvas, its clouds, and the "Out" clip that hides it at its end.</summary>
        static void Map()
        {
            GameObject map = B.Ui("MapCanvas", canvas, false);
            ui.mapaCanvas = B.Anim(map, B.Clip("Map_In", 0.5f), B.Clip("Map_Out", 0.5f, "Out"));
            HideAtEnd(ui.mapaCanvas, "Map_Out");
            B.Image("MapImage", map.transform).sprite = B.Sprite("Map");
            ui.nubesAnim = B.Anim(B.Ui("MapClouds", map.transform), B.Clip("Clouds", 0f));
        }

        /// <summary>
        /// The scene-change curtain: "Show" (its trigger) ends by calling LoadScene; the black and
        /// white fades.
        /// </summary>
        static void Loading()
        {
            GameObject go = B.Ui("Loading", canvas);
            Loading loading = go.AddComponent<Loading>();
            loading.myAnim = B.Anim(go, B.Clip("Hidden", 0f), B.Clip("Show", 0.5f, "Show", "LoadScene"));
            loading.selectedManager = GameAssets.ShibaSelection;
            loading.blackImage = B.Image("BlackFade", go.transform);
            loading.blackImage.gameObject.SetActive(false);
            loading.whiteImage = B.Image("WhiteFade", go.transform);
            loading.whiteImage.gameObject.SetActive(false);
            ui.loading = loading;
        }

        /// <summary>A clip whose end hides its object (the clip's active curve).</summary>
        static void HideAtEnd(Animator animator, string state)
        {
            animator.AddBehaviour(state, ScriptableObject.CreateInstance<HideOnExit>());
        }

        /// <summary>
        /// A button labelled through LanguageLocalize, which redraws whenever it is shown again, as
        /// the labels of popups that are closed while the language changes need.
        /// </summary>
        static Button TextButton(string name, Transform parent, string key, UnityAction onClick)
        {
            Button button = B.Button(name, parent, onClick);
            Title(name + "Label", button.transform, key);
            return button;
        }

        /// <summary>A button labelled by a HyperTextMeshPro (redrawn while it is shown).</summary>
        static Button HyperButton(string name, Transform parent, string key, UnityAction onClick)
        {
            Button button = B.Button(name, parent, onClick);
            HyperLabel(name + "Label", button.transform, key);
            return button;
        }

        static HyperTextMeshPro HyperLabel(string name, Transform parent, string key)
        {
            HyperTextMeshPro label = B.Ui(name, parent).AddComponent<HyperTextMeshPro>();
            label.m_key = key;
            return label;
        }

        /// <summary>A title drawn by LanguageLocalize.</summary>
        static TextMeshProUGUI Title(string name, Transform parent, string key)
        {
            TextMeshProUGUI label = B.Label(name, parent);
            LanguageLocalize localize = label.gameObject.AddComponent<LanguageLocalize>();
            localize.label = label;
            localize.id = key;
            return label;
        }

        /// <summary>A label drawn by LocalizationHelper.</summary>
        static TextMeshProUGUI HelperLabel(string name, Transform parent, string key)
        {
            TextMeshProUGUI label = B.Label(name, parent);
            label.gameObject.AddComponent<LocalizationHelper>().localizationID = key;
            return label;
        }

        /// <summary>A popup panel: inactive, the popup component on it, its uiManager set.</summary>
        static T Popup<T>(string name, Transform parent = null) where T : PopUp
        {
            T pop = B.Ui(name, parent ?? canvas, false).AddComponent<T>();
            pop.uiManager = ui;
            return pop;
        }

        static Sprite[] Sprites(string name, int count)
        {
            Sprite[] sprites = new Sprite[count];
            for (int i = 0; i < count; i++)
            {
                sprites[i] = B.Sprite(name + i);
            }
            return sprites;
        }
    }

    /// <summary>The end of a clip that turns its object off, as the clip's active curve does.</summary>
    public class HideOnExit : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.gameObject.SetActive(false);
        }
    }
}
