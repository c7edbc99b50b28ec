/*
 * Checks the dig minigame, the main menu's screens and scenes, and the Barracks camera and props,
 * driving them through Commands taps, swipes, keys and pinches. Barracks starts past the tutorial
 * and closes the gashapon. DigSite builds on it, opens the dig scene from the menu and returns the
 * DigMinigame found there. Each test except the dig coin test ends by asserting that no exception
 * was logged.
 */
using System;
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
            Commands.Wait(0.5f);
            // Looked up after a half-second pause once the dig scene is active.
            return UnityEngine.Object.FindObjectOfType<DigMinigame>();
        }

        [Fact]
        public void TrainingInTheMenuOpensTheDigSiteWhoseEscapeLeadsBack()
        {
            DigMinigame dig = DigSite();
            // Opening the dig site counts as one play in analytics.
            Assert.Equal(1, AnalyticsManager.Instance.minigame1_Info.plays);
            Commands.Run("swipe down");
            // One down swipe moves the dirt on to its second sprite.
            Assert.Equal(dig.dirtSprites[1], dig.dirt.sprite);
            Commands.Run("key escape");
            TestGame.WaitForBarracks();
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void OnlyDownSwipesDigTheFourthWaitsForTheToyAndTheLastPaysACoin()
        {
            DigMinigame dig = DigSite();
            Commands.Run("swipe up");
            Commands.Run("swipe left");
            // Up and left swipes leave the dirt on its first sprite.
            Assert.Equal(dig.dirtSprites[0], dig.dirt.sprite);
            for (int i = 0; i < 4; i++)
            {
                Commands.Run("swipe down");
            }
            // Four down swipes reach sprite 4, where digging stops until the dirt is tapped and
            // the toy shows.
            Assert.Equal(dig.dirtSprites[4], dig.dirt.sprite);
            Assert.False(dig.toy.gameObject.activeSelf);
            Commands.Run("tap Dirt");
            Assert.True(dig.toy.gameObject.activeSelf);
            Commands.Run("swipe down");
            // A swipe right after the toy appears still leaves sprite 4.
            Assert.Equal(dig.dirtSprites[4], dig.dirt.sprite);

            // After 0.6 seconds the next down swipe reaches sprite 5 and pays one coin.
            Commands.Wait(0.6f);
            int coins = GameAssets.Currency.ReturnCoins();
            Commands.Run("swipe down");
            Assert.Equal(dig.dirtSprites[5], dig.dirt.sprite);
            TestGame.WaitFor(() => GameAssets.Currency.ReturnCoins() != coins, 3);
            Assert.Equal(coins + 1, GameAssets.Currency.ReturnCoins());
            Assert.Equal(1, AnalyticsManager.Instance.minigame1_Info.coinsWon);
            // Afterwards the first background hides, the dirt sits under another background and
            // starts again at sprite 0.
            TestGame.WaitFor(() => !dig.backgrounds[0].gameObject.activeSelf, 4);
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
            // Each entry must hide the menu and show its screen; MenuBarracks has no close button,
            // so its screen is expected to be inactive instead.
            foreach (var s in screens)
            {
                Commands.Run("tap MenuButton");
                Commands.Run("tap " + s.button);
                TestGame.WaitFor(() => s.screen.activeSelf == (s.close != null), 2);
                Assert.False(ui.menuGeneral.gameObject.activeSelf);
                if (s.close != null)
                {
                    Commands.Run("tap " + s.close);
                    TestGame.WaitFor(() => !s.screen.activeSelf, 3);
                }
            }

            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuControlRoom");
            // The loading animation reaches its Show state before the Control Room scene becomes
            // active.
            TestGame.WaitFor(() => ui.loading.myAnim.GetCurrentAnimatorStateInfo(0).IsName("Show"), 2);
            TestGame.WaitFor(() => SceneManager.GetActiveScene().name == UIManager.sceneControl, 10);
            Commands.Wait(0.5f);
            // In the Control Room the menu button leads back to the Barracks.
            Commands.Run("tap MenuButton");
            TestGame.WaitForBarracks();
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void DragPansAndZoomsOutWithinTheFloorNotWhileBusyAndAPinchOpensTheMap()
        {
            UIManager ui = Barracks();
            Transform cam = ui.myCamera.transform;
            // Starting zoomed in, a drag must pan right and zoom out to zoomOut.
            ui.myCamera.orthographicSize = ui.zoomIn;
            Commands.Run("swipe left RoomFloor");
            TestGame.WaitFor(() => cam.position.x > 0f && Math.Abs(ui.myCamera.orthographicSize - ui.zoomOut) < 0.01f, 2);
            // Sixteen more drags push the camera to the floor's right edge, where its x is the
            // floor's max x less the view's half-width, zoomOut × width / height.
            for (int i = 0; i < 16; i++)
            {
                Commands.Run("swipe left RoomFloor");
            }
            Bounds floor = TestGame.Find("RoomFloor").GetComponent<BoxCollider2D>().bounds;
            Assert.Equal(floor.max.x - ui.zoomOut * Screen.width / Screen.height, cam.position.x, 2);

            // With the menu open, a drag and a pinch must neither move the camera nor open the
            // map.
            Commands.Run("tap MenuButton");
            Vector3 at = cam.position;
            Commands.Run("swipe right RoomFloor");
            Commands.Run("pinch in");
            Assert.Equal(at, cam.position);
            Assert.False(ui.mapaCanvas.gameObject.activeSelf);
            Commands.Run("tap MenuClose");
            // Once the menu is closed, a pinch opens the map.
            Commands.Run("pinch in");
            Assert.True(ui.mapaCanvas.gameObject.activeSelf);
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void PropsAnimateOnTapTheTerminalOpensTheStoreAndEscapeHidesTheBoard()
        {
            UIManager ui = Barracks();
            Animator lamp = TestGame.Find("Lamp").GetComponent<Animator>();
            Animator bell = TestGame.Find("Bell").GetComponent<Animator>();
            Commands.Run("tap Lamp");
            Commands.Run("tap Bell");
            // Each tap turns the prop's Animator on for its animation and off once it ends.
            TestGame.WaitFor(() => lamp.enabled && bell.enabled, 2);
            TestGame.WaitFor(() => !lamp.enabled && !bell.enabled, 3);
            // A second round of taps plays the lamp again but leaves the bell still.
            TestGame.Tap("Lamp");
            TestGame.Tap("Bell");
            TestGame.WaitFor(() => lamp.enabled, 2);
            Assert.False(bell.enabled);

            Commands.Run("tap StoreTerminal");
            Assert.True(ui.storePop.gameObject.activeSelf);
            Commands.Run("tap StoreClose");
            // A pause after closing the store, before the notice board is tapped.
            Commands.Wait(0.5f);
            Commands.Run("tap NoticeBoardOpen");
            GameObject panel = TestGame.Find("NoticeBoardPanel");
            Assert.True(panel.activeSelf);
            Commands.Run("key escape");
            TestGame.WaitFor(() => !panel.activeSelf, 2);
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }
    }
}
