using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Example;
using RensaVia.CrossPromotion;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 22 and 23: cross-promotion and promo codes against the GameServer stand-in.</summary>
    [Collection("Game")]
    public class CrossPromoTests : IDisposable
    {
        readonly GameServer.Server server = new GameServer.Server();

        public CrossPromoTests()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server.Start(port);
            Environment.SetEnvironmentVariable("GAME_HOST_MAP", "games.example=127.0.0.1:" + port);
        }

        public void Dispose()
        {
            server.Dispose();
            Environment.SetEnvironmentVariable("GAME_HOST_MAP", null);
        }

        static void OpenTestPanel()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            TestGame.WaitFor(() => CrossPromotionState.games != null, 5);
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.5f);
        }

        /// <summary>
        /// Sends the code and returns what was printed until the game has its answer, from the web
        /// API unless the game answers a local code itself.
        /// </summary>
        static string Send(string field, string code, bool local = false)
        {
            Commands.Run("type " + field + " " + code);
            int from = TestGame.Log.Length;
            Commands.Run(field == "Password" ? "tap SendPassword" : "tap SendPromoCode");
            TestGame.WaitFor(() => local || TestGame.Log.IndexOf("[web] POST", from) >= 0, 15);
            Commands.Wait(0.2f);
            return TestGame.Log.Substring(from);
        }

        static string PromoText => TestGame.Find("PromoCode").GetComponent<TMP_InputField>().text;

        [Fact]
        public void FetchedGamesShowInTheListAndTheInterstitialPromotesAnotherGame()
        {
            OpenTestPanel();
            Assert.EndsWith("Game2/Name: \"Moon Bakery\"", Commands.Run("show Game2/Name"));
            Assert.Contains("OpenURL https://store.example/android/moon-bakery", TestGame.Output(() => Commands.Run("tap Install#2")));

            HyperCrossInterstatial promo = UnityEngine.Object.FindObjectsOfType<HyperCrossInterstatial>().Single(i => i.tutorialFinishedPlayerPrefsKey == "Skip");
            Commands.Run("tap GetGames");
            TestGame.WaitFor(() => TestGame.Find("InterstitialPromo") != null, 5);
            Assert.NotEqual(CrossPromoScreen.GameName, promo.game.name);
            Assert.Contains("OpenURL https://store.example/android/", TestGame.Output(() => Commands.Run("tap InterstitialPromo")));
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void TheBarracksPromotesAnotherGameOnlyOnceTheTutorialHasEnded()
        {
            TestGame.Register();
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "General.json"), "{\"tutoActive\":false}");
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), "{\"ints\":{\"TutorialFinished\":1}}");
            UnityEngine.SceneManagement.SceneManager.LoadScene(UIManager.sceneBarracks);
            TestGame.WaitFor(() => TestGame.Find("InterstitialPromo") != null, 15);
            Assert.Contains("[Analytics] Cross Promo Show", TestGame.Log);
            Assert.Contains("OpenURL https://store.example/android/", TestGame.Output(() => Commands.Run("tap InterstitialPromo")));
            TestGame.Tap("CloseInterstitial");
            Assert.Null(TestGame.Find("InterstitialPromo"));
        }

        [Fact]
        public void PromoCodeShowsTheRepliesAndThePasswordRaisesItsEvents()
        {
            // A second visit: the first panel's field, now destroyed, must not take the answer.
            OpenTestPanel();
            Commands.Run("tap Barracks");
            Commands.Wait(1f);
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.3f);
            Send("PromoCode", "WELCOME100");
            Assert.Equal("Welcome! 100 coins for you.", PromoText);
            Send("PromoCode", "NOPE");
            Assert.Equal("u.u", PromoText);
            Send("PromoCode", "GimmeALLNoW", true);
            Assert.Equal("Cheater cheater!", PromoText);
            Assert.Contains("[Analytics] Secret:_barkbark", Send("PromoCode", "barkbark", true));

            Assert.Contains("Success : Diamonds", Send("Password", "GEMS10"));
            Assert.Contains("Password Error", Send("Password", "NOPE"));
            server.Stop();
            Assert.Contains("Password Error", Send("Password", "GEMS10"));
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void GameListIsCachedForADayAndUsedWithTheServerStopped()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            TestGame.WaitFor(() => CrossPromotionState.games != null, 5);
            EngineHost.Quit();
            server.Stop();

            // Reopened within the day: no fetch, the stored list goes to the promo.
            TestGame.Restart();
            TestGame.WaitForBarracks();
            HyperCrossInterstatial promo = UnityEngine.Object.FindObjectOfType<HyperCrossInterstatial>();
            Assert.NotNull(promo.game);
            Assert.NotEqual(CrossPromoScreen.GameName, promo.game.name);

            CrossPromotionState.lastUpdated = DateTime.Now.AddHours(-23);
            Assert.Equal(4, CrossPromotionState.games.Length);
            CrossPromotionState.lastUpdated = DateTime.Now.AddHours(-25);
            Assert.Null(CrossPromotionState.games);
        }
    }
}
