using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 2: the tutorial from a first run to its end, its gates and analytics, then a restart.</summary>
    [Collection("Game")]
    public class TutorialTests
    {
        static UIManager Ui => UIManager.Instance;
        static Tutorial Tut => UIManager.Instance.myTutorial;
        static AnalyticsManager.Analytic_Tutorial Flags => AnalyticsManager.Instance.tutorialInfo;

        /// <summary>Reads the lines on screen (taps the text) until the tutorial reaches the phase.</summary>
        static void ReadTo(int phase)
        {
            TestGame.WaitFor(() =>
            {
                if (Tut.nextButton2.enabled)
                {
                    Commands.Run("tap TutorialScreen");
                }
                return Tut.tutorialPhase == phase;
            }, 10);
        }

        static void Until(int phase, float seconds = 15)
        {
            TestGame.WaitFor(() => Tut.tutorialPhase == phase, seconds);
        }

        /// <summary>Taps the first dog and sends it on its tutorial mission.</summary>
        static void SendDog(int nextPhase)
        {
            Assert.True(Ui.CanTapDogTut());
            Commands.Run("tap Shiba_" + GameAssets.Shibas.shibas[0].myClass);
            Commands.Wait(0.3f);
            Commands.Run("tap MissionButton");
            Until(nextPhase);
        }

        /// <summary>Waits for the mission panel to show finished and taps it to open the chest.</summary>
        static void OpenChest(int nextPhase)
        {
            TestGame.WaitFor(() => Ui.actionsPanels[0].panelFinish.activeInHierarchy, 10);
            Commands.Run("tap ActionPanel1");
            Until(nextPhase);
        }

        [Fact]
        public void FirstRunPlaysEveryPhaseToTheEndAndARestartSkipsIt()
        {
            TestGame.Register();
            // The game's own waits (fades, clips, coroutines) run four times as fast; the mission
            // timers keep to the wall clock.
            Time.timeScale = 4f;
            SceneManager.LoadScene(UIManager.sceneBarracks);
            TestGame.WaitForBarracks();
            TestGame.WaitFor(() => Tut.gameObject.activeSelf && Tut.fillText.text.Length > 0, 5);
            Assert.True(GameAssets.General.tutoActive);
            Assert.False(Ui.menuG.topUI.activeSelf);

            TestGame.Tap("RecruitMachine");
            Assert.Empty(GameAssets.Shibas.shibas);
            ReadTo(1);
            Assert.True(Ui.CanTapMachineTut());
            TestGame.WaitFor(() => Tut.selector1.activeSelf, 2);
            Commands.Run("tap RecruitMachine");
            Until(2);
            Assert.Single(GameAssets.Shibas.shibas);
            Assert.Equal(1, Flags.firstShiba);
            // The dog answers in phases 3, 7 and 13 only, the machine in 1 and 17.
            TestGame.Tap("Shiba_");
            Assert.False(Ui.shibaMenu.gameObject.activeSelf);

            ReadTo(3);
            TestGame.Tap("RecruitMachine");
            Assert.False(Ui.recruitMenu.gameObject.activeSelf);
            // Saving stays off while the tutorial runs.
            EngineHost.Pause(true);
            EngineHost.Pause(false);
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "Shibas.json")));
            SendDog(4);
            ReadTo(5);
            OpenChest(6);
            Assert.Equal(1, Flags.mission1Pass);
            Assert.Single(GameAssets.Collectibles.GetVisibleCollectibles());

            ReadTo(7);
            SendDog(8);
            // Phase 9 plays the tutorial's own dig minigame in the Barracks, closed by the chest.
            ReadTo(9);
            TestGame.WaitFor(() => Object.FindObjectOfType<DigMinigame>() != null, 5);
            Assert.Equal(UIManager.sceneBarracks, SceneManager.GetActiveScene().name);
            OpenChest(10);
            Assert.Null(Object.FindObjectOfType<DigMinigame>());
            Assert.True(Ui.myCamera.enabled);
            Assert.Equal(1, Flags.mission2Pass);
            Assert.Equal(1, GameAssets.Collectibles.totalNumberOfTrophies);

            // Phase 11: the trophy case the chest opened is closed from the highlighted menu button.
            ReadTo(11);
            Assert.True(Tut.trophySelector.activeInHierarchy);
            Commands.Run("tap MenuButton");
            Until(12);
            Assert.False(Tut.trophySelector.activeSelf);

            ReadTo(13);
            SendDog(14);
            int coins = GameAssets.Currency.ReturnCoins();
            int diamonds = GameAssets.Currency.ReturnPremiumCoins();
            // The booster is charged in phase 15 only, with the 300 coins that phase gives.
            TestGame.Tap("ActionPanel1");
            Assert.False(Ui.popBoostCoins.gameObject.activeSelf);
            ReadTo(15);
            TestGame.WaitFor(() => Tut.shibazordZelector.activeSelf, 2);
            Assert.Equal(coins + 300, GameAssets.Currency.ReturnCoins());
            Commands.Run("tap ActionPanel1");
            Commands.Run("tap BoostConfirm");
            Until(16);
            Assert.Equal(1, Flags.mission3Pass);
            Assert.InRange(GameAssets.Currency.ReturnCoins(), coins + 200, coins + 300);
            Assert.True(GameAssets.Currency.ReturnPremiumCoins() > diamonds);

            // The second recruit goes through the paid popup though the machine's touch is off.
            ReadTo(17);
            Assert.True(Ui.LastRecruitTutorial());
            diamonds = GameAssets.Currency.ReturnPremiumCoins();
            Commands.Run("tap RecruitMachine");
            Commands.Run("tap RecruitYes");
            Until(18);
            Assert.Equal(2, GameAssets.Shibas.shibas.Count);
            Assert.Equal(diamonds - GameAssets.ActionCost.GetShibaCost(1), GameAssets.Currency.ReturnPremiumCoins());
            Assert.Equal(1, Flags.newShibaPass);

            ReadTo(19);
            TestGame.WaitFor(() => !Tut.gameObject.activeSelf, 5);
            Assert.Equal(1, Flags.completed);
            Assert.False(GameAssets.General.tutoActive);
            // The Barracks' cross-promotion waits for this key.
            Assert.Equal(1, PlayerPrefs.GetInt("TutorialFinished"));
            Assert.True(Tut.gashaponTutSelector.activeSelf);
            Assert.True(Ui.menuG.topUI.activeSelf && Ui.menuG.menuButton.activeSelf);
            Assert.False(Ui.isBusy);

            // Saving is back on: the pause writes the saves a restart reads.
            coins = GameAssets.Currency.ReturnCoins();
            diamonds = GameAssets.Currency.ReturnPremiumCoins();
            EngineHost.Pause(true);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "General.json")));
            Assert.DoesNotContain("[Exception]", TestGame.Log);
            TestGame.Restart();
            Time.timeScale = 4f;
            TestGame.WaitForBarracks();
            Assert.False(Tut.gameObject.activeSelf);
            Assert.Equal(2, Object.FindObjectsOfType<ShibaController>().Length);
            Assert.Equal(coins, GameAssets.Currency.ReturnCoins());
            Assert.Equal(diamonds, GameAssets.Currency.ReturnPremiumCoins());
            Assert.Contains(GameAssets.Collectibles.GetVisibleCollectibles(), c => c.collectibleType == Collectible.CollectibleType.Trophy);
            Assert.Equal(coins.ToString(), Ui.coinsText.text);
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }
    }
}
