using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        [Fact]
        public void SplashPassesIntoTheBarracksWithTheWalletShown()
        {
            TestGame.Start();
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            TestGame.WaitFor(() => UIManager.Instance != null && SceneManager.GetActiveScene().name == "Barracks", 20);
            EngineHost.Wait(1.5f);
            Assert.Equal(GameAssets.Currency.ReturnCoins().ToString(), UIManager.Instance.coinsText.text);
            Assert.Equal(GameAssets.Currency.ReturnPremiumCoins().ToString(), UIManager.Instance.diamondsText.text);
            // A first run starts the tutorial on its first line.
            Tutorial tutorial = UIManager.Instance.myTutorial;
            TestGame.WaitFor(() => tutorial.fillText.gameObject.activeInHierarchy, 2);
            Assert.Equal(LanguageWizard.GetGameText("Tutorial_1"), tutorial.fillText.text);
            Assert.Contains("TutorialNext", Commands.Run("list"));
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void MaxPowerToLevelIsReadByTheDogsOneBasedLevel()
        {
            TestGame.Register();
            int level = 2;
            Assert.Equal(150, GameAssets.ActionCost.GetMaxPowerToLevel(ref level));
        }
    }
}
