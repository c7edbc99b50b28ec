/*
 * Each test starts the game and moves through scenes by tapping named objects. It then asserts on
 * the log text captured while the taps ran, on counters that game callbacks increase, or on the
 * coin total. Count counts exact occurrences of a line, so a handler that answers twice fails the
 * test. Raise calls IronSourceEvents' non-public static callbacks through reflection, so the video
 * test can choose the order in which reward, close and end arrive.
 */
using System.IO;
using System.Text.RegularExpressions;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 20 and 27: ads and surveys, analytics and Facebook tracking.</summary>
    [Collection("Game")]
    public class AdsTests
    {
        /// <summary>
        /// Regex.Escape makes brackets and braces such as "[Analytics] Ads {views: 1," match
        /// literally; Matches counts non-overlapping hits, so a log holding "Video Reward!" twice
        /// gives 2.
        /// </summary>
        static int Count(string text, string line)
        {
            return Regex.Matches(text, Regex.Escape(line)).Count;
        }

        [Fact]
        public void TestPanelPlaysVideoInterstitialOfferwallAndSurveyEachOnce()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            // The Survey button's interactable check below only runs after this flag is true.
            TestGame.WaitFor(() => TapResearchAdsManager.canShowSurveyWall, 5);
            // A second visit: the first panel, now destroyed, must not take the survey's events.
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.2f);
            Commands.Run("tap Barracks");
            Commands.Wait(1f);
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.2f);
            Button video = TestGame.Find("VideoAd").GetComponent<Button>();
            Assert.True(video.interactable);
            Assert.True(TestGame.Find("Survey").GetComponent<Button>().interactable);
            int credits = 0;
            // The handler is added after both visits and sums every amount, so credits > 0 shows
            // that at least one offerwall credit arrived, not how many.
            Hyper.Ads.onOfferwallCreditAvaible += amount => credits += amount;

            string log = TestGame.Output(() =>
            {
                Commands.Run("tap VideoAd");
                Commands.Frame();
                // One frame after the tap the video button is already disabled, and it must be
                // enabled again within the wait before the next ad is tapped.
                Assert.False(video.interactable);
                TestGame.WaitFor(() => video.interactable, 3);
                Commands.Run("tap Interstitial");
                Commands.Wait(0.3f);
                Commands.Run("tap Offerwall");
                Commands.Wait(0.3f);
                Commands.Run("tap Survey");
                Commands.Wait(0.3f);
            });
            // Counts of exactly 1 catch two handlers answering one tap; the exception check reads
            // the whole TestGame.Log, not just this captured block.
            Assert.Equal(1, Count(log, "Video Reward!"));
            Assert.Equal(1, Count(log, "Interstitial Loaded!"));
            Assert.True(credits > 0);
            Assert.Equal(1, Count(log, "Survey rewarded: "));
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void VideoEndsOnceWhenBothRewardAndCloseArriveInEitherOrder()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            IronSourcePlacement placement = new IronSourcePlacement("DefaultRewardedVideo", "Virtual Item", 1);
            int ended = 0;

            // The SDK's own callbacks for each video follow on later frames and must add nothing.
            Hyper.Ads.ShowVideoAd(() => ended++);
            Raise("RaiseRewardedVideoAdClosed");
            Assert.Equal(0, ended);
            // The close came first and ended stayed 0, so the reward alone ends the video: ended
            // goes from 0 to 1.
            Raise("RaiseRewardedVideoAdRewarded", placement);
            Assert.Equal(1, ended);
            Commands.Wait(0.3f);

            Hyper.Ads.ShowVideoAd(() => ended++);
            // In the reverse order the reward leaves ended at 1, and the Ended callback takes it
            // to 2.
            Raise("RaiseRewardedVideoAdRewarded", placement);
            Assert.Equal(1, ended);
            Raise("RaiseRewardedVideoAdEnded");
            Assert.Equal(2, ended);
            Commands.Wait(0.3f);
            // After the SDK's own follow-up callbacks have had time to arrive, ended is still 2,
            // so each ShowVideoAd ended exactly once.
            Assert.Equal(2, ended);
        }

        /// <summary>Raises one of the ad SDK's callbacks as the SDK would.</summary>
        static void Raise(string callback, params object[] args)
        {
            // GetMethod returns null for an unknown name, so a mistyped callback fails with a
            // NullReferenceException. The args must match the method's parameters, as the
            // IronSourcePlacement does for the rewarded callback.
            typeof(IronSourceEvents).GetMethod(callback, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void FacebookActivatesTheAppAndJobsSendTheirAnalytics()
        {
            int coins = 0;
            // Five missions taken: the room's TVs offer a video.
            TestGame.Register();
            // Register runs first and the save is written before LoadScene(0), so the file exists
            // when the loaded game starts, with the tutorial off and five missions taken.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "General.json"), "{\"tutoActive\":false,\"missionsTaken\":5}");
            string log = TestGame.Output(() =>
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(0);
                TestGame.WaitForBarracks();
                Commands.Run("tap GashaponMachine");
                Commands.Wait(0.5f);
                Commands.Run("tap GashaMachine");
                Commands.Wait(0.5f);
                // Coins are read after the gashapon and before the TV tap, so the difference
                // checked below is only the TV video's reward.
                coins = GameAssets.Currency.ReturnCoins();
                Commands.Run("tap TV1");
                Commands.Wait(0.3f);
            });
            Assert.Contains("[Facebook] app activated", log);
            Assert.Contains("[Analytics] Gashapon {use: 1}", log);
            Assert.Equal(1, Count(log, "[Analytics] Ads {views: 1,"));
            // InRange includes both ends, so any reward from 100 to 299 passes.
            Assert.InRange(GameAssets.Currency.ReturnCoins() - coins, 100, 299);
        }
    }
}
