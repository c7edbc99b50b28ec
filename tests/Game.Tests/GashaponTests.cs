/*
 * Checks the Barracks gashapon machine and its popup, its reward cycle and daily reset, and the
 * room TV's rewarded ad. Barracks writes General.json, with the tutorial off unless the caller
 * passes other flags, and loads scene 0. Rewards are read from GameAssets.Currency and
 * GameAssets.Gashapon, and the coin and diamond labels are waited on until they match the model.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The gashapon machine and popup (job 10) and the room's TV ad (job 9).</summary>
    [Collection("Game")]
    public class GashaponTests
    {
        static UIManager Barracks(string general = "{\"tutoActive\":false}")
        {
            TestGame.Register();
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "General.json"), general);
            SceneManager.LoadScene(0);
            TestGame.WaitForBarracks();
            return UIManager.Instance;
        }

        [Fact]
        public void ReadyMachineOpensOnItsOwnOnceThenPaysAndClosesTheRoomMachine()
        {
            UIManager ui = Barracks();
            // The machine is ready on a fresh start, so its popup is already open.
            Assert.True(ui.openedGasha.gameObject.activeSelf);
            Commands.Run("tap GashaClose");
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuTraining");
            TestGame.WaitFor(() => SceneManager.GetActiveScene().name == UIManager.sceneDig, 10);
            Commands.Wait(0.5f);
            Commands.Run("tap MenuButton");
            // Going to the dig scene and back loads the Barracks again, and this time the popup
            // does not open by itself.
            TestGame.WaitForBarracks();
            // The UIManager is fetched again because the Barracks scene was reloaded.
            ui = UIManager.Instance;
            Assert.False(ui.openedGasha.gameObject.activeSelf);

            int coins = GameAssets.Currency.ReturnCoins();
            int diamonds = GameAssets.Currency.ReturnPremiumCoins();
            Commands.Run("tap GashaponMachine");
            Commands.Run("tap GashaMachine");
            // One use pays 20 to 50 coins and 1 to 3 diamonds.
            Assert.InRange(GameAssets.Currency.ReturnCoins(), coins + 20, coins + 50);
            Assert.InRange(GameAssets.Currency.ReturnPremiumCoins(), diamonds + 1, diamonds + 3);
            TestGame.WaitFor(() => ui.coinsText.text == GameAssets.Currency.ReturnCoins().ToString()
                && ui.diamondsText.text == GameAssets.Currency.ReturnPremiumCoins().ToString(), 10);
            Assert.True(ui.openedGasha.timeText.gameObject.activeSelf);

            Assert.True(ui.gashaponMachine.GetComponent<Animator>().enabled);
            TestGame.Tap("GashaClose");
            // Closing the popup stops the room machine's Animator, since the machine is now used
            // up.
            Assert.False(ui.gashaponMachine.GetComponent<Animator>().enabled);
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void EveryFourthUseTakesTheGoldenRows()
        {
            Barracks();
            Gashapon gashapon = GameAssets.Gashapon;
            for (int use = 1; use <= 8; use++)
            {
                ChestData.ChestReward[] rewards = gashapon.GetReward();
                // Uses 4 and 8 give a collectible as the second reward and at least 100 coins as
                // the first, and no other use does.
                Assert.Equal(use % 4 == 0, rewards[1].collectible);
                Assert.Equal(use % 4 == 0, rewards[0].coins >= 100);
            }
        }

        [Fact]
        public void ClosedMachineGivesNothingUntilItsResetTimeThenCheckTimerReopensIt()
        {
            UIManager ui = Barracks();
            Gashapon gashapon = GameAssets.Gashapon;
            Commands.Run("tap GashaMachine");
            Commands.Wait(0.5f);
            DateTime now = DateTime.Now;
            // The machine resets at 23:59:59 on the current day.
            Assert.Equal(new DateTime(now.Year, now.Month, now.Day, 23, 59, 59), gashapon.resetTime);

            int coins = GameAssets.Currency.ReturnCoins();
            Commands.Run("tap GashaMachine");
            Commands.Run("tap GashaClose");
            Commands.Run("tap GashaponMachine");
            Commands.Run("tap GashaMachine");
            Commands.Wait(0.5f);
            Assert.Equal(1, gashapon.gashaponUses);
            Assert.Equal(coins, GameAssets.Currency.ReturnCoins());
            // Taps made while the machine is closed add no use and pay no coins, and the status
            // stays false.
            Assert.False(gashapon.gashaponStatus);

            // With resetTime moved one second into the past, closing the popup reopens the
            // machine: status true, Animator on, and the next use counts as the second.
            gashapon.resetTime = DateTime.Now.AddSeconds(-1);
            Commands.Run("tap GashaClose");
            Assert.True(gashapon.gashaponStatus);
            Assert.True(ui.gashaponMachine.GetComponent<Animator>().enabled);
            Commands.Run("tap GashaponMachine");
            Commands.Run("tap GashaMachine");
            Assert.Equal(2, gashapon.gashaponUses);
        }

        [Fact]
        public void TvShowsAfterFiveMissionsAndPaysOneAdOnce()
        {
            // Five missions taken and four finished, and the TV stays hidden.
            UIManager ui = Barracks("{\"tutoActive\":false,\"missionsTaken\":5,\"missionsFinished\":4}");
            Commands.Run("tap GashaClose");
            GameObject tv = TestGame.Find("TVs").transform.Find("TV1").gameObject;
            Assert.False(tv.activeSelf);
            GameAssets.General.missionsFinished = 6;
            // Raising missionsFinished to 6 and redrawing with ShowShibas makes the TV appear.
            ui.ShowShibas();
            Assert.True(tv.activeSelf);
            int coins = GameAssets.Currency.ReturnCoins();
            Commands.Run("tap TV1");
            TestGame.WaitFor(() => GameAssets.Currency.ReturnCoins() > coins, 3);
            // The ad pays 100 to 299 coins and hides the TV.
            Assert.InRange(GameAssets.Currency.ReturnCoins(), coins + 100, coins + 299);
            Assert.False(tv.activeSelf);

            coins = GameAssets.Currency.ReturnCoins();
            // Another rewarded ad shown without the TV pays nothing.
            AdsManager.ShowRewardedAd();
            Commands.Wait(1f);
            Assert.Equal(coins, GameAssets.Currency.ReturnCoins());
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }
    }
}
