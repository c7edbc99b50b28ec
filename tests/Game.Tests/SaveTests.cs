/*
 * Checks that game state survives a pause, a quit and a restart, and that deleting data removes
 * the saves and stops further saving. Restart resets the engine and registers the game again
 * without a new save folder, so the files written before are read on the next start. Saved looks
 * for one json file in the persistent data folder, and Deleted lists the six files the tests
 * check.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 17: the save files written on pause, read at the next start, and deleted from the menu.</summary>
    [Collection("Game")]
    public class SaveTests
    {
        /// <summary>
        /// Base names of the save files; Saved adds the .json extension.
        /// </summary>
        static readonly string[] Deleted = { "Shibas", "Currency", "Gashapon", "Missions", "Collectibles", "General" };

        static bool Saved(string name) => File.Exists(Path.Combine(Application.persistentDataPath, name + ".json"));

        /// <summary>The app is opened again on the same save folder, straight into the Barracks.</summary>
        static void Restart()
        {
            // Unlike TestGame.Register, no new save folder is made, so the earlier files stay in
            // place.
            EngineHost.Reset();
            GameSetup.Register();
            SceneManager.LoadScene(UIManager.sceneBarracks);
            TestGame.WaitForBarracks();
        }

        [Fact]
        public void EverySaveFileComesBackAfterARestart()
        {
            // Saved with the device in one region and read after it moved to another.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Saving under en-US and loading under de-DE, whose date and number separators differ,
            // checks that dates and numbers read back the same.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            Commands.Run("tap GashaMachine");
            Commands.Run("tap GashaClose");
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuSettings");
            Commands.Run("set VolumeSlider 0.4");
            Commands.Run("tap LanguageButton");
            Commands.Run("tap Lang_Spanish");
            GameAssets.Shibas.CreateShiba();
            MissionsController.Instance.SendShibasToMission(GameAssets.Shibas.shibas[0], 0);
            string found = GameAssets.Collectibles.ObtainRandCollectible().idName;
            string dogs = JsonUtility.ToJson(GameAssets.Shibas.shibas[0]);
            int coins = GameAssets.Currency.ReturnCoins();
            int diamonds = GameAssets.Currency.ReturnPremiumCoins();
            string started = MissionsController.Instance.missionsActive[0].dateTimeString;
            System.DateTime reset = GameAssets.Gashapon.resetTime;
            // The pause writes the saves, then the quit ends this run before the restart.
            EngineHost.Pause(true);
            EngineHost.Quit();

            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Restart();
            // The original culture is restored right after loading, so the asserts and later tests
            // run under it.
            CultureInfo.CurrentCulture = culture;
            Assert.Equal(dogs, JsonUtility.ToJson(GameAssets.Shibas.shibas.Single()));
            Assert.Equal(coins, GameAssets.Currency.ReturnCoins());
            Assert.Equal(diamonds, GameAssets.Currency.ReturnPremiumCoins());
            MissionStats mission = MissionsController.Instance.missionsActive.Single();
            Assert.Equal(started, mission.dateTimeString);
            Assert.Equal(MissionStatus.Status.OnGoingMission, mission.status);
            // The restored mission's timer must have 0 to 4 seconds left.
            Assert.InRange(TimeEventsManager.Instance.GetMissionTimer(ref mission.missionID).GetRemainingSeconds(ref mission.timeStarted), 0f, 4f);
            Assert.Equal(1, GameAssets.Gashapon.gashaponUses);
            Assert.False(GameAssets.Gashapon.gashaponStatus);
            Assert.Equal(reset, GameAssets.Gashapon.resetTime);
            Assert.Equal(found, GameAssets.Collectibles.GetVisibleCollectibles().Single().idName);
            // The found collectible must also be placed and active in the room.
            Assert.Contains(Object.FindObjectsOfType<CollectibleInGame>(), c => c.myCollectible.idName == found && c.gameObject.activeSelf);
            Assert.Equal(1, GameAssets.Collectibles.totalNumberOfCollectibles);
            Assert.False(GameAssets.General.tutoActive);
            Assert.Equal(1, GameAssets.General.missionsTaken);
            // The volume is compared to 3 decimal places, since it is a float.
            Assert.Equal(0.4f, GameAssets.Settings.audio, 3);
            Assert.Equal(SystemLanguage.Spanish, GameAssets.Settings.languageSelected);
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void DeleteDataRemovesTheSavesStopsSavingAndTheNextStartIsAFirstRun()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            // A pause and a resume write all six files, so each exists before the delete.
            EngineHost.Pause(true);
            EngineHost.Pause(false);
            Assert.All(Deleted, name => Assert.True(Saved(name)));

            Commands.Run("tap GashaClose");
            Commands.Run("tap MenuButton");
            // A result starting with "tapped" shows the delete button took the tap.
            Assert.StartsWith("tapped", Commands.Run("tap MenuDeleteData"));
            Assert.DoesNotContain(Deleted, Saved);
            // Pausing after the delete must not write the files back.
            EngineHost.Pause(true);
            Assert.DoesNotContain(Deleted, Saved);

            // A first run: the tutorial, which keeps saving off.
            Restart();
            Assert.True(GameAssets.General.tutoActive);
            Assert.True(UIManager.Instance.myTutorial.gameObject.activeSelf);
            // During the tutorial a pause writes no save files.
            EngineHost.Pause(true);
            Assert.DoesNotContain(Deleted, Saved);
        }
    }
}
