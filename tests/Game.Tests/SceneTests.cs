using System;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The dig minigame (job 13), the main menu and scenes (job 16), the camera and room props (job 28).</summary>
    [Collection("Game")]
    public class SceneTests
    {
        static UIManager Barracks()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            Commands.Run("tap GashaClose");
            return UIManager.Instance;
        }

        static DigMinigame DigSite()
        {
            Barracks();
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuTraining");
            TestGame.WaitFor(() => SceneManager.GetActiveScene().name == UIManager.sceneDig, 10);
            EngineHost.Wait(0.5f);
            return UnityEngine.Object.FindObjectOfType<DigMinigame>();
        }

        [Fact]
        public void TrainingInTheMenuOpensTheDigSiteWhoseEscapeLeadsBack()
        {
            DigMinigame dig = DigSite();
            Assert.Equal(1, AnalyticsManager.Instance.minigame1_Info.plays);
            Commands.Run("swipe down");
            Assert.Equal(dig.dirtSprites[1], dig.dirt.sprite);
            Commands.Run("key escape");
            TestGame.WaitForBarracks();
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void OnlyDownSwipesDigTheFourthWaitsForTheToyAndTheLastPaysACoin()
        {
            DigMinigame dig = DigSite();
            Commands.Run("swipe up");
            Commands.Run("swipe left");
            Assert.Equal(dig.dirtSprites[0], dig.dirt.sprite);
            for (int i = 0; i < 4; i++)
            {
                Commands.Run("swipe down");
            }
            Assert.Equal(dig.dirtSprites[4], dig.dirt.sprite);
            Assert.False(dig.toy.gameObject.activeSelf);
            Commands.Run("tap Dirt");
            Assert.True(dig.toy.gameObject.activeSelf);
            Commands.Run("swipe down");
            Assert.Equal(dig.dirtSprites[4], dig.dirt.sprite);

            EngineHost.Wait(0.6f);
            int coins = GameAssets.Currency.ReturnCoins();
            Commands.Run("swipe down");
            Assert.Equal(dig.dirtSprites[5], dig.dirt.sprite);
            EngineHost.Wait(1.3f);
            Assert.Equal(coins + 1, GameAssets.Currency.ReturnCoins());
            Assert.Equal(1, AnalyticsManager.Instance.minigame1_Info.coinsWon);
            EngineHost.Wait(2f);
            Assert.False(dig.backgrounds[0].gameObject.activeSelf);
            Assert.NotEqual(dig.backgrounds[0], dig.dirt.transform.parent);
            Assert.Equal(dig.dirtSprites[0], dig.dirt.sprite);
        }

        [Fact]
        public void MenuButtonsReachTheirScreensAndScenesAndBack()
        {
            UIManager ui = Barracks();
            (string button, GameObject screen, string close)[] screens =
            {
                ("MenuShibindex", ui.shibindex.gameObject, "ShibindexClose"),
                ("MenuTrophies", ui.treasureCanvas.gameObject, "TrophyCaseClose"),
                ("MenuGashapon", ui.gashaponPop.gameObject, "GashaClose"),
                ("MenuTreasures", ui.treasureIndex.gameObject, "TreasureIndexClose"),
                ("MenuSettings", ui.popSettings.gameObject, "SettingsClose"),
                ("MenuStore", ui.storePop.gameObject, "StoreClose"),
                ("MenuRecruit", ui.recruitMenu.gameObject, "RecruitNo"),
                ("MenuBarracks", ui.menuGeneral.gameObject, null),
            };
            foreach (var s in screens)
            {
                Commands.Run("tap MenuButton");
                Commands.Run("tap " + s.button);
                EngineHost.Wait(0.2f);
                Assert.Equal(s.close != null, s.screen.activeSelf);
                Assert.False(ui.menuGeneral.gameObject.activeSelf);
                if (s.close != null)
                {
                    Commands.Run("tap " + s.close);
                    EngineHost.Wait(1f);
                    Assert.False(s.screen.activeSelf, s.button);
                }
            }

            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuControlRoom");
            EngineHost.Wait(0.1f);
            Assert.True(ui.loading.myAnim.GetCurrentAnimatorStateInfo(0).IsName("Show"));
            TestGame.WaitFor(() => SceneManager.GetActiveScene().name == UIManager.sceneControl, 10);
            EngineHost.Wait(0.5f);
            Commands.Run("tap MenuButton");
            TestGame.WaitForBarracks();
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void DeleteDataRemovesTheSavesAndStopsSaving()
        {
            Barracks();
            EngineHost.Pause(true);
            EngineHost.Pause(false);
            string[] saves = { "Shibas", "Currency", "Gashapon", "Missions", "Collectibles", "General" };
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Gashapon.json")));
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuDeleteData");
            EngineHost.Pause(true);
            foreach (string save in saves)
            {
                Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, save + ".json")), save);
            }
        }

        [Fact]
        public void DragPansAndZoomsOutWithinTheFloorNotWhileBusyAndAPinchOpensTheMap()
        {
            UIManager ui = Barracks();
            Transform cam = ui.myCamera.transform;
            ui.myCamera.orthographicSize = ui.zoomIn;
            Commands.Run("swipe left RoomFloor");
            EngineHost.Wait(0.5f);
            Assert.True(cam.position.x > 0f);
            Assert.Equal(ui.zoomOut, ui.myCamera.orthographicSize, 2);
            for (int i = 0; i < 16; i++)
            {
                Commands.Run("swipe left RoomFloor");
            }
            Bounds floor = GameObject.Find("RoomFloor").GetComponent<BoxCollider2D>().bounds;
            Assert.Equal(floor.max.x - ui.zoomOut * Screen.width / Screen.height, cam.position.x, 2);

            Commands.Run("tap MenuButton");
            Vector3 at = cam.position;
            Commands.Run("swipe right RoomFloor");
            Commands.Run("pinch in");
            Assert.Equal(at, cam.position);
            Assert.False(ui.mapaCanvas.gameObject.activeSelf);
            Commands.Run("tap MenuClose");
            Commands.Run("pinch in");
            Assert.True(ui.mapaCanvas.gameObject.activeSelf);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void PropsAnimateOnTapTheTerminalOpensTheStoreAndEscapeHidesTheBoard()
        {
            UIManager ui = Barracks();
            Animator lamp = GameObject.Find("Lamp").GetComponent<Animator>();
            Animator bell = GameObject.Find("Bell").GetComponent<Animator>();
            Commands.Run("tap Lamp");
            Commands.Run("tap Bell");
            EngineHost.Wait(0.1f);
            Assert.True(lamp.enabled && bell.enabled);
            EngineHost.Wait(1.5f);
            Assert.False(lamp.enabled || bell.enabled);
            Commands.Run("tap Lamp");
            Commands.Run("tap Bell");
            EngineHost.Wait(0.1f);
            Assert.True(lamp.enabled);
            Assert.False(bell.enabled);

            Commands.Run("tap StoreTerminal");
            Assert.True(ui.storePop.gameObject.activeSelf);
            Commands.Run("tap StoreClose");
            EngineHost.Wait(0.5f);
            Commands.Run("tap NoticeBoardOpen");
            GameObject panel = GameObject.Find("NoticeBoardPanel");
            Assert.True(panel.activeSelf);
            Commands.Run("key escape");
            EngineHost.Wait(0.1f);
            Assert.False(panel.activeSelf);
            Assert.Empty(EngineHost.Exceptions);
        }
    }
}
