using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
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
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own server.
        /// </summary>
        readonly GameServer.Server server = new GameServer.Server();

        public CrossPromoTests()
        {
            Serve(server);
        }

        static void Serve(GameServer.Server server)
        {
            string listening = TestGame.Output(() => server.Start(0));
            Environment.SetEnvironmentVariable("GAME_HOST_MAP", "games.example=" + Regex.Match(listening, @"127\.0\.0\.1:\d+").Value);
        }

        public void Dispose()
        {
            server.Dispose();
            Environment.SetEnvironmentVariable("GAME_HOST_MAP", null);
            // Undoes the switch to IPhonePlayer that a test makes, so the next test starts on
            // Android.
            EngineHost.Platform = RuntimePlatform.Android;
        }

        static void OpenTestPanel()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            // The panel is opened only after the game list has arrived.
            TestGame.WaitFor(() => CrossPromotionState.games != null, 5);
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.5f);
        }

        /// <summary>Opens the panel, goes back to the Barracks and opens it again, so the first panel is destroyed.</summary>
        static void OpenTestPanelAgain()
        {
            OpenTestPanel();
            Commands.Run("tap Barracks");
            Commands.Wait(1f);
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.3f);
        }

        /// <summary>Sends the code and waits until the game prints its answer or shows it in the field.</summary>
        static void Send(string field, string code, string answer)
        {
            Commands.Run("type " + field + " " + code);
            // Only log text after this offset counts, so an answer printed by an earlier Send
            // cannot end this wait. The wait also ends when the PromoCode field itself shows the
            // answer.
            int from = TestGame.Log.Length;
            Commands.Run(field == "Password" ? "tap SendPassword" : "tap SendPromoCode");
            TestGame.WaitFor(() => TestGame.Log.IndexOf(answer, from) >= 0 || PromoText == answer, 15);
        }

        static string PromoText => TestGame.Find("PromoCode").GetComponent<TMP_InputField>().text;

        [Fact]
        public void FetchedGamesShowInTheListAndTheInterstitialPromotesAnotherGame()
        {
            // A second visit: the first panel's banners and list, now destroyed, must not take the games.
            OpenTestPanelAgain();
            // Commands.Run returns the printed value, which must name the second game "Moon
            // Bakery".
            Assert.EndsWith("Game2/Name: \"Moon Bakery\"", Commands.Run("show Game2/Name"));
            Assert.Contains("OpenURL https://store.example/android/moon-bakery", TestGame.Output(() => Commands.Run("tap Install#2")));
            // With the platform switched to iOS, the same button must open the iOS store link;
            // Dispose switches it back.
            EngineHost.Platform = RuntimePlatform.IPhonePlayer;
            Assert.Contains("OpenURL https://store.example/ios/moon-bakery", TestGame.Output(() => Commands.Run("tap Install#2")));

            // Single throws unless exactly one interstitial uses the key "Skip", so this picks the
            // panel's promo and fails when there are none or several.
            HyperCrossInterstatial promo = UnityEngine.Object.FindObjectsOfType<HyperCrossInterstatial>().Single(i => i.tutorialFinishedPlayerPrefsKey == "Skip");
            Commands.Run("tap GetGames");
            TestGame.WaitFor(() => TestGame.Find("InterstitialPromo") != null, 5);
            // The promoted game must differ from this game's own name.
            Assert.NotEqual(CrossPromoScreen.GameName, promo.game.name);
            Assert.Contains("OpenURL https://store.example/ios/", TestGame.Output(() => Commands.Run("tap InterstitialPromo")));
            Assert.DoesNotContain("[Exception]", TestGame.Log);
            Assert.DoesNotContain("couldn't be started", TestGame.Log);
        }

        [Fact]
        public void BannersStillFillWhenTheListHoldsOnlyTwoOtherGames()
        {
            string data = Directory.CreateTempSubdirectory().FullName;
            JsonNode list = JsonNode.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(GameServer.Server).Assembly.Location), "games.json")));
            // A copy of the server's games.json is written to a fresh folder with the entry at
            // index 3 removed.
            list["games"].AsArray().RemoveAt(3);
            File.WriteAllText(Path.Combine(data, "games.json"), list.ToJsonString());
            // The constructor's server stops first, and Serve points GAME_HOST_MAP at the new one;
            // "using" disposes it at the end of the test.
            server.Stop();
            using GameServer.Server few = new GameServer.Server(data);
            Serve(few);

            // The game runs on another thread, so a pick that never ends fails the test.
            Thread game = new Thread(OpenTestPanel) { IsBackground = true };
            game.Start();
            // Join returns false after 60 seconds, which fails the test instead of hanging it, and
            // the background thread does not keep the process alive.
            Assert.True(game.Join(TimeSpan.FromSeconds(60)));
            // Banner3 must promote one of the two names allowed here.
            Assert.Matches(@"Banner Promo Click \{Game Name: (Moon Bakery|Pixel Harbor)\}", TestGame.Output(() => Commands.Run("tap Banner3")));
        }

        [Fact]
        public void TheBarracksPromotesAnotherGameOnlyOnceTheTutorialHasEnded()
        {
            TestGame.Register();
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "General.json"), "{\"tutoActive\":false}");
            // The tutorial is marked off in both the save and PlayerPrefs before the Barracks
            // loads directly.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), "{\"ints\":{\"TutorialFinished\":1}}");
            UnityEngine.SceneManagement.SceneManager.LoadScene(UIManager.sceneBarracks);
            TestGame.WaitFor(() => TestGame.Find("InterstitialPromo") != null, 15);
            Assert.Contains("[Analytics] Cross Promo Show", TestGame.Log);
            Assert.Contains("OpenURL https://store.example/android/", TestGame.Output(() => Commands.Run("tap InterstitialPromo")));
            TestGame.Tap("CloseInterstitial");
            // Closing the promo removes it, so Find returns null.
            Assert.Null(TestGame.Find("InterstitialPromo"));
        }

        [Fact]
        public void PromoCodeShowsTheRepliesAndThePasswordRaisesItsEvents()
        {
            // A second visit: the first panel's field, now destroyed, must not take the answer.
            OpenTestPanelAgain();
            // Each Send waits for its answer before the next one starts, so the replies cannot
            // mix. "barkbark" is answered by an analytics line, not a message.
            Send("PromoCode", "WELCOME100", "Welcome! 100 coins for you.");
            Send("PromoCode", "NOPE", "u.u");
            Send("PromoCode", "GimmeALLNoW", "Cheater cheater!");
            Send("PromoCode", "barkbark", "[Analytics] Secret:_barkbark");

            Send("Password", "GEMS10", "Success : Diamonds");
            Send("Password", "NOPE", "Password Error");
            server.Stop();
            // A code accepted while the server ran must give "Password Error" once the server has
            // stopped, so a failed request is reported as a wrong password.
            Send("Password", "GEMS10", "Password Error");
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void GameListIsCachedForADayAndUsedWithTheServerStopped()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            TestGame.WaitFor(() => CrossPromotionState.games != null, 5);
            EngineHost.Quit();
            // The game quits and the server stops before Restart, so the reopened game cannot
            // fetch and its promo has to use the stored list.
            server.Stop();

            // Reopened within the day: no fetch, the stored list goes to the promo.
            TestGame.Restart();
            TestGame.WaitForBarracks();
            HyperCrossInterstatial promo = UnityEngine.Object.FindObjectOfType<HyperCrossInterstatial>();
            Assert.NotNull(promo.game);
            Assert.NotEqual(CrossPromoScreen.GameName, promo.game.name);

            // games reads lastUpdated: 23 hours ago still gives the 4 stored games, while 25 hours
            // ago gives null, so the cache expires between those ages.
            CrossPromotionState.lastUpdated = DateTime.Now.AddHours(-23);
            Assert.Equal(4, CrossPromotionState.games.Length);
            CrossPromotionState.lastUpdated = DateTime.Now.AddHours(-25);
            Assert.Null(CrossPromotionState.games);
        }
    }
}
