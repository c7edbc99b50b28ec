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
            TestGame.WaitFor(() => UIManager.Instance != null && SceneManager.GetActiveScene().name == "Barracks", 20);
            EngineHost.Wait(1.5f);
            Assert.Equal(GameAssets.Currency.ReturnCoins().ToString(), UIManager.Instance.coinsText.text);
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
