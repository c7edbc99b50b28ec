using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// The game's build: its assets, its Resources and its scenes in build order.
    /// </summary>
    public static class GameSetup
    {
        public const string ManagersTestScene = "ManagersTest";

        /// <summary>
        /// Makes the assets and registers Resources and scenes. Safe after EngineHost.Reset: the
        /// game's statics that a new process would hold fresh are cleared too.
        /// </summary>
        public static void Register()
        {
            Serializer_Gashapon.exist = false;
            Serializer_Settings.exist = false;
            // The gashapon popup's "opened on its own" flag (OpenedGashapon.didOpen) lives in a static.
            typeof(OpenedGashapon).GetField("opened", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            LanguageWizard._MaterialPack = null;
            LanguageWizard._MainFont = null;
            LanguageWizard._CurrentFont = null;
            // The cross-promotion cache in memory (PlayerPrefs keeps its copy) and the survey flag.
            RensaVia.CrossPromotion.CrossPromotionState.games = null;
            RensaVia.CrossPromotion.CrossPromotionState.lastUpdated = null;
            TapResearchAdsManager.canShowSurveyWall = false;
            PersistentScene.Reset();

            GameAssets.Create();
            PopupPrefabs.Register();

            EngineHost.RegisterScene("Splash", SplashScene.Build);
            EngineHost.RegisterScene(UIManager.sceneBarracks, BarracksScene.Build);
            EngineHost.RegisterScene(UIManager.sceneDig, DigScene.Build);
            EngineHost.RegisterScene(UIManager.sceneTraining, OtherScenes.BuildTrainingRoom);
            EngineHost.RegisterScene(UIManager.sceneControl, OtherScenes.BuildControlRoom);
            EngineHost.RegisterScene(ManagersTestScene, TestPanelScene.Build);
        }

        /// <summary>Registers the game and loads its first scene, as the player starts the app.</summary>
        public static void Start()
        {
            Register();
            SceneManager.LoadScene(0);
        }
    }
}
