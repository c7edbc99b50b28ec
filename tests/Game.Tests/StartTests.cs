/*
 * Checks a first run from the splash scene into the Barracks, where the wallet texts match the
 * currency and the tutorial shows its first line with a next button.
 */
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
            TestGame.WaitForBarracks();
            Assert.Equal(GameAssets.Currency.ReturnCoins().ToString(), UIManager.Instance.coinsText.text);
            Assert.Equal(GameAssets.Currency.ReturnPremiumCoins().ToString(), UIManager.Instance.diamondsText.text);
            // A first run starts the tutorial on its first line.
            Tutorial tutorial = UIManager.Instance.myTutorial;
            TestGame.WaitFor(() => tutorial.fillText.gameObject.activeInHierarchy, 2);
            Assert.Equal(LanguageWizard.GetGameText("Tutorial_1"), tutorial.fillText.text);
            // The list command must name the tutorial's next button.
            Assert.Contains("TutorialNext", Commands.Run("list"));
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }
    }
}
