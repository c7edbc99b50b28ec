/*
 * Drives the game through Commands taps and TestGame waits to check missions from sending a dog to
 * collecting its chest. It also covers boosters, the extra-power ad, chest rewards and the
 * treasure and trophy screens. Most tests start from Barracks, which writes General.json,
 * Shibas.json and any extra saves into the persistent data folder before loading scene 1, so the
 * game reads them at startup. SendDog and the waits poll game state in 0.1 s steps, so the tests
 * rely on real time passing. Experience turns a dog's level and power back into total power since
 * level 1, so level-ups can be compared with rewards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Missions: send, finish, boosters, the extra-power ad (jobs 5-8); treasure index and trophy case (job 12).</summary>
    [Collection("Game")]
    public class MissionTests
    {
        /// <summary>
        /// A property, so the singleton is read anew on every access rather than held across scene
        /// loads.
        /// </summary>
        static MissionsController Missions => MissionsController.Instance;

        /// <summary>
        /// The Barracks on a save past the tutorial (4 missions taken, no pity) with the first dogs
        /// at level 1 and power 60, plus other save files.
        /// </summary>
        static UIManager Barracks(int dogs, Serializer_General.TutoSaveData general = null, params (string file, object data)[] saves)
        {
            // Register runs first, so the saves below land in the fresh folder it sets up for this
            // test.
            TestGame.Register();
            Serializer_Shibas.ShibasSaveData shibas = new Serializer_Shibas.ShibasSaveData();
            for (int i = 0; i < dogs; i++)
            {
                // Dogs take the classes of GameAssets.DogClasses in order, so dogs = 2 gives the
                // first two classes with indexes 0 and 1; asking for more dogs than classes
                // throws.
                ShibaClasses.Classes dog = GameAssets.DogClasses[i];
                // The sprite path is built from the class at level 1, e.g.
                // "Shibas/Shiba_KungFu_1"; power 60 is the starting point that Experience counts
                // from.
                shibas.shibas.Add(new ShibaStats(dog, "Shibas/Shiba_" + dog + "_1") { index = i, power = 60 });
            }
            // A passed general save replaces this default entirely, so callers that pass one must
            // set missionsTaken and the pity counters themselves.
            Save("General.json", general ?? new Serializer_General.TutoSaveData { missionsTaken = 4, pittyChance_trophy = 100 });
            Save("Shibas.json", shibas);
            foreach ((string file, object data) in saves)
            {
                Save(file, data);
            }
            // The scene loads only after every file is written, so the game finds them all when it
            // starts.
            SceneManager.LoadScene(1);
            TestGame.WaitForBarracks();
            // Closes the gashapon popup that comes up over the Barracks, so later taps reach the
            // room and the panels.
            Commands.Run("tap GashaClose");
            return UIManager.Instance;
        }

        static void Save(string file, object data)
        {
            // Each call overwrites any earlier file of that name with the JsonUtility form of
            // data.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, file), JsonUtility.ToJson(data));
        }

        static ShibaStats Dog(int i)
        {
            // Reads the live dog list the game loaded, so status, level and power changes show up
            // here.
            return GameAssets.Shibas.shibas[i];
        }

        static void SendDog(int i)
        {
            // The tap targets an object named after the dog's class, e.g. "Shiba_Samurai".
            Commands.Run("tap Shiba_" + Dog(i).myClass);
            // The short pause lets the dog's menu open before its mission button is tapped.
            Commands.Wait(0.3f);
            Commands.Run("tap MissionButton");
            // Fails the test if the dog is not on its mission within five seconds.
            TestGame.WaitFor(() => Dog(i).myStatus == ShibaStatus.Status.OnMission, 5);
        }

        /// <summary>Power counted from level 1: the maxima passed plus the power left.</summary>
        static int Experience(ShibaStats dog)
        {
            // Levels 2 and 3 are reached past 90 and 150 power, so a level 2 dog holding 40 power
            // counts 90 + 40 = 130.
            return (dog.level > 1 ? 90 : 0) + (dog.level > 2 ? 150 : 0) + dog.power;
        }

        [Fact]
        public void SendingADogPaysTheActionCostAndItsPanelCountsDown()
        {
            UIManager ui = Barracks(2);
            SendDog(0);
            SendDog(1);
            // From the 300-coin start, the two sends together take 10 coins.
            Assert.Equal(300 - 10, GameAssets.Currency.ReturnCoins());
            // While away on a mission, the dog has no Shiba_Samurai_1 clone left in the room.
            Assert.Null(TestGame.Find("Shiba_Samurai_1(Clone)"));
            Assert.Equal(2, Missions.missionsActive.Count);
            // The second panel must show 1 to 5 seconds left, proving its timer runs down.
            TestGame.WaitFor(() => Regex.IsMatch(ui.actionsPanels[1].timeText.text, @"^00m 0[1-5]s $"), 3);
            Assert.True(ui.actionsPanels[1].boosterObject.activeSelf);
        }

        [Fact]
        public void TooFewCoinsOpenTheStoreAndThreeActionsTurnTheMissionButtonOff()
        {
            // Four dogs but only 20 coins and 5 diamonds, so the store comes up instead of a send.
            UIManager ui = Barracks(4, null, ("Currency.json", new Serializer_Currency.CurrencySaveData { coins = 20, premiumCoins = 5 }));
            SendDog(0);
            SendDog(1);
            // Tapping the third action panel opens the store, not the coin booster popup.
            Commands.Run("tap ActionPanel2");
            Assert.True(ui.storePop.gameObject.activeSelf);
            Assert.False(ui.popBoostCoins.gameObject.activeSelf);
            Commands.Run("tap StoreClose");
            Commands.Run("tap Shiba_Mecha");
            // Sending the third dog without enough coins opens the store and leaves the dog Bored.
            Commands.Run("tap MissionButton");
            Assert.True(ui.storePop.gameObject.activeSelf);
            Assert.Equal(ShibaStatus.Status.Bored, Dog(2).myStatus);
            Commands.Run("tap ExchangeSmall");
            Commands.Run("tap StoreClose");
            SendDog(2);
            // Read after the exchange and all three sends.
            Assert.Equal(310 - 20, GameAssets.Currency.ReturnCoins());

            // With three actions in use, a fourth dog's menu shows "-" for the cost and a disabled
            // mission button.
            Commands.Run("tap Shiba_Dona");
            Assert.Equal("-", ui.menuShibaInfo.costText.text);
            Assert.False(ui.menuShibaInfo.missionButton.interactable);
        }

        [Fact]
        public void FinishedPanelRevealsTheChestThenTheDogReturnsLevelledAndTheCollectibleAppears()
        {
            // A collectible pity of 100 makes the chest hold a collectible, which the asserts
            // expect to be the first normal collectible.
            UIManager ui = Barracks(1, new Serializer_General.TutoSaveData { missionsTaken = 4, pittyChance_Collectible = 100, pittyChance_trophy = 100 });
            SendDog(0);
            // The tier is read now, since the mission leaves missionsActive once its chest is
            // collected.
            ChestsDatas.RewardChestType chest = Missions.missionsActive[0].rewardChest;
            TestGame.WaitFor(() => ui.actionsPanels[0].panelFinish.activeSelf, 8);
            // Coins are read after the finish panel shows and before the tap, so the change is
            // exactly the chest coins that treasureAnim displays.
            int coins = GameAssets.Currency.ReturnCoins();
            Commands.Run("tap ActionPanel1");
            TestGame.WaitFor(() => Missions.missionsActive.Count == 0, 15);

            Assert.Equal(coins + int.Parse(ui.treasureAnim.coinsText.text), GameAssets.Currency.ReturnCoins());
            Assert.Equal(ShibaStatus.Status.Bored, Dog(0).myStatus);
            Assert.Equal(2, Dog(0).level);
            // One level up from 60 power: Experience must equal 60 plus the chest's power reward.
            Assert.Equal(60 + GameAssets.ActionCost.GetMissionPowerRewarded(chest), Experience(Dog(0)));
            Collectible bone = GameAssets.NormalCollectibles[0];
            Assert.Contains(bone, GameAssets.Collectibles.GetVisibleCollectibles());
            // Getting a collectible resets its pity counter to 0.
            Assert.Equal(0, GameAssets.General.pittyChance_Collectible);
            TestGame.WaitFor(() => TestGame.Find("Room_" + bone.name) != null, 3);
            // The returned dog is back in the room as its level 2 object.
            Assert.NotNull(TestGame.Find("Shiba_KungFu_2(Clone)"));
        }

        [Fact]
        public void FinishedPanelTappedInTheDigSiteGoesBackToTheBarracksForTheReveal()
        {
            UIManager ui = Barracks(1);
            SendDog(0);
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuTraining");
            // The dig scene is opened while the mission runs; the finish panel must show there
            // too.
            TestGame.WaitFor(() => SceneManager.GetActiveScene().name == UIManager.sceneDig, 10);
            TestGame.WaitFor(() => UIManager.Instance.actionsPanels[0].panelFinish.activeInHierarchy, 8);
            Commands.Run("tap ActionPanel1");
            // The tap loads the Barracks back and plays the chest reveal there, and the
            // finishMission flag is cleared afterwards.
            TestGame.WaitFor(() => SceneManager.GetActiveScene().name == UIManager.sceneBarracks && UIManager.Instance.treasureAnim.gameObject.activeSelf, 10);
            Assert.False(GameAssets.ShibaSelection.finishMission);
        }

        [Fact]
        public void CoinBoosterPaysAndRevealsARunningMissionAtOnce()
        {
            UIManager ui = Barracks(1);
            SendDog(0);
            // With missionsTaken at 4 before the send, the mission gets the Gold booster; at 3 the
            // next test gets the Video one.
            Assert.Equal(Booster.BoosterType.Gold, Missions.missionsActive[0].booster);
            Commands.Run("tap ActionPanel1");
            Commands.Run("tap BoostConfirm");
            // After the send and the boost, 200 of the starting 300 coins remain.
            Assert.Equal(300 - 100, GameAssets.Currency.ReturnCoins());
            TestGame.WaitFor(() => ui.treasureAnim.gameObject.activeSelf, 2);
            // The reveal starts while the mission still counts as ongoing.
            Assert.Equal(MissionStatus.Status.OnGoingMission, Missions.missionsActive[0].status);
        }

        [Fact]
        public void EveryFourthMissionTakesTheVideoBoosterWhoseAdRevealsIt()
        {
            UIManager ui = Barracks(1, new Serializer_General.TutoSaveData { missionsTaken = 3, pittyChance_trophy = 100 });
            SendDog(0);
            Assert.Equal(Booster.BoosterType.Video, Missions.missionsActive[0].booster);
            Assert.True(ui.actionsPanels[0].videoBooster.activeSelf);
            Commands.Run("tap ActionPanel1");
            Commands.Run("tap AdWatch");
            TestGame.WaitFor(() => ui.treasureAnim.gameObject.activeSelf, 3);
            // Less the chest's coins, the wallet is back at its 300 start, so this send and the ad
            // left the coins as they were.
            Assert.Equal(300, GameAssets.Currency.ReturnCoins() - int.Parse(ui.treasureAnim.coinsText.text));
        }

        [Fact]
        public void ExtraPowerAdPaysTheMissionPowerOnceEvenIfTappedTwice()
        {
            UIManager ui = Barracks(1);
            SendDog(0);
            // The reward power is read while the mission is still in the list.
            int power = GameAssets.ActionCost.GetMissionPowerRewarded(Missions.missionsActive[0].rewardChest);
            TestGame.WaitFor(() => ui.actionsPanels[0].panelFinish.activeSelf, 8);
            Commands.Run("tap ActionPanel1");
            TestGame.WaitFor(() => ui.treasureAnim.xpAd.gameObject.activeSelf, 6);
            // Two taps in a row; the assertion below expects the ad's power to be added once only.
            Commands.Run("tap XP_Ad");
            Commands.Run("tap XP_Ad");
            TestGame.WaitFor(() => Missions.missionsActive.Count == 0, 6);
            // 60 start, plus the chest's power, plus the same amount from the ad, gives 60 + 2 ×
            // power.
            Assert.Equal(60 + 2 * power, Experience(Dog(0)));
        }

        [Fact]
        public void FinishingAMissionKeepsTheTimerOfTheOneStillRunning()
        {
            // Builds a 30-second Bronze mission that started secondsAgo seconds before now; id
            // serves as both the mission and the dog id.
            MissionStats Mission(int id, MissionStatus.Status status, int secondsAgo)
            {
                return new MissionStats { missionID = id, shibaID = id, status = status, maxTimeSecondsToComplete = 30, rewardChest = ChestsDatas.RewardChestType.Bronze, dateTimeString = DateTime.Now.AddSeconds(-secondsAgo).ToString() };
            }
            Serializer_Missions.MissionsSaveData missions = new Serializer_Missions.MissionsSaveData();
            // Mission 0 ended a minute ago and mission 1 has just started, so only mission 1
            // should keep a running timer.
            missions.activeMissions.Add(Mission(0, MissionStatus.Status.MissionEnded, 60));
            missions.activeMissions.Add(Mission(1, MissionStatus.Status.OnGoingMission, 0));
            UIManager ui = Barracks(2, null, ("Missions.json", missions));

            int id = 0;
            Missions.FinishMission(ref id, ChestsDatas.RewardChestType.Bronze);
            // FinishMission takes id by ref, so id is set back to 0 before the timer lookup.
            id = 0;
            MissionOngoingTimer timer = TimeEventsManager.Instance.GetMissionTimer(ref id);
            Assert.NotNull(timer);
            // After the finish, the timer at position 0 must belong to the still running mission
            // for dog 1.
            Assert.Equal(1, timer.mission.shibaID);
            // A 30-second mission started at load shows 20 to 39 seconds left, e.g. "00m 27s ".
            TestGame.WaitFor(() => Regex.IsMatch(ui.actionsPanels[0].timeText.text, @"^00m [23]\ds $"), 3);
            Assert.False(ui.actionsPanels[0].panelFinish.activeSelf);
        }

        [Fact]
        public void TreasureIndexPagesFoundAndHiddenCollectiblesAndSearchesTheRoomAndTheTrophyCaseShowsTrophies()
        {
            Serializer_Collectibles.CollectiblesSaveData found = new Serializer_Collectibles.CollectiblesSaveData();
            // One normal collectible and one trophy are marked found.
            found.visibleCollectiblesID.Add("Col_Bone");
            found.visibleCollectiblesID.Add("Trophy_KungFu");
            UIManager ui = Barracks(1, null, ("Collectibles.json", found));

            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuTreasures");
            Commands.Wait(0.3f);
            TreasureCell[] cells = UnityEngine.Object.FindObjectsOfType<TreasureCell>();
            // Found items show their name and the rest "????": only the bone is found, so one name
            // is followed by Count - 1 placeholders.
            Assert.Equal(new[] { "Golden Bone" }.Concat(Enumerable.Repeat("????", GameAssets.NormalCollectibles.Count - 1)), cells.Select(c => c.nameText.text));
            // The found items fill two pages under the treasure parent.
            Assert.Equal(2, ui.treasureIndex.treasureParent.childCount);
            Commands.Run("tap TreasureRight");
            Assert.Equal(1, ui.treasureIndex.scrollSnap.CurrentPage);
            Commands.Run("tap TreasureCell");
            Commands.Run("tap TreasureSearch");
            Vector3 bone = TestGame.Find("Room_Col_Bone").transform.position;
            // The search moves the camera until its x and y match the bone's room object.
            TestGame.WaitFor(() => bone.x == ui.myCamera.transform.position.x && bone.y == ui.myCamera.transform.position.y, 3);

            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuTrophies");
            // Only Trophy_KungFu is found, so the counter reads 1 out of all trophies.
            TestGame.WaitFor(() => ui.treasureCanvas.totalTreasures[0].text == "1/" + GameAssets.Trophies.Count, 3);
            // Tapping a trophy not yet found leaves the popup closed.
            TestGame.Tap("Trophy_Samurai");
            TrophyPop pop = (TrophyPop)Example.Build.Get(ui.treasureCanvas, "trophypop");
            Assert.False(pop.gameObject.activeSelf);
            Commands.Run("tap Trophy_KungFu");
            int level = 1;
            // GetHead takes level by ref, so it gets its own variable; the popup must show the
            // level 1 KungFu head.
            Assert.Same(GameAssets.Heads.GetHead(ShibaClasses.Classes.KungFu, ref level), pop.shiba.sprite);
            Commands.Run("tap TrophyPopClose");
            // On page 3 the right arrow is disabled, marking the last page.
            TestGame.Tap("TrophyPageButton3");
            Assert.False(TestGame.Find("TrophyRight").GetComponent<UnityEngine.UI.Button>().interactable);
        }

        [Fact]
        public void ChestRewardsFollowThePityCountersAndTheTutorialTable()
        {
            // Works on GameAssets data alone, with no scene loaded.
            TestGame.Register();
            ChestsDatas chests = GameAssets.Chests;
            GeneralData g = GameAssets.General;
            // The pity rules are checked with the tutorial off; the tutorial table is checked
            // last.
            g.tutoActive = false;

            g.pittyChance_Collectible = 100;
            g.pittyChance_trophy = 100;
            // With both counters at 100, a Silver chest gives a collectible and 30 to 60 coins;
            // the collectible counter resets to 0 and the trophy counter drops by 1.
            ChestData.ChestReward[] reward = chests.GetReward(ChestsDatas.RewardChestType.Silver);
            Assert.True(reward[0].collectible);
            Assert.InRange(reward[1].coins, 30, 60);
            Assert.Equal((0, 99), (g.pittyChance_Collectible, g.pittyChance_trophy));

            g.pittyChance_Collectible = 0;
            g.pittyChance_trophy = 1;
            // A trophy counter of 1 still yields a trophy from Bronze; the trophy counter goes
            // back to 100 and the collectible counter rises from 0 to 5.
            Assert.True(chests.GetReward(ChestsDatas.RewardChestType.Bronze)[0].trophy);
            Assert.Equal((5, 100), (g.pittyChance_Collectible, g.pittyChance_trophy));

            // A trophy counter above 100 ends at 100; the collectible counter is 0 if the Golden
            // chest gave a collectible, else it rises from 0 to 10.
            g.pittyChance_trophy = 101;
            reward = chests.GetReward(ChestsDatas.RewardChestType.Golden);
            Assert.Equal(reward[0].collectible ? 0 : 10, g.pittyChance_Collectible);
            Assert.Equal(100, g.pittyChance_trophy);

            g.tutoActive = true;
            g.missionsTaken = 2;
            // With the tutorial on and two missions taken, Bronze yields a trophy and neither
            // counter changes.
            Assert.True(chests.GetReward(ChestsDatas.RewardChestType.Bronze)[0].trophy);
            Assert.Equal((reward[0].collectible ? 0 : 10, 100), (g.pittyChance_Collectible, g.pittyChance_trophy));
        }

        [Fact]
        public void MissionChestsComeInEveryTierWithTheirPower()
        {
            TestGame.Register();
            // 300 draws are expected to hit all four tiers; Distinct and OrderBy give them in enum
            // order.
            ChestsDatas.RewardChestType[] tiers = Enumerable.Range(0, 300).Select(_ => GameAssets.Chests.GetRandomChest()).Distinct().OrderBy(c => c).ToArray();
            Assert.Equal(new[] { ChestsDatas.RewardChestType.Bronze, ChestsDatas.RewardChestType.Silver, ChestsDatas.RewardChestType.Golden, ChestsDatas.RewardChestType.Platinum }, tiers);

            ActionCostData cost = GameAssets.ActionCost;
            GameAssets.General.tutoActive = false;
            // Outside the tutorial the tiers pay 30, 50, 70 and 90 power, and None returns -1.
            Assert.Equal(new[] { 30, 50, 70, 90, -1 }, new[] { ChestsDatas.RewardChestType.Bronze, ChestsDatas.RewardChestType.Silver, ChestsDatas.RewardChestType.Golden, ChestsDatas.RewardChestType.Platinum, ChestsDatas.RewardChestType.None }.Select(cost.GetMissionPowerRewarded));
            GameAssets.General.tutoActive = true;
            // In the tutorial the reward is a third, so Platinum's 90 becomes 30.
            Assert.Equal(90 / 3, cost.GetMissionPowerRewarded(ChestsDatas.RewardChestType.Platinum));
        }
    }
}
