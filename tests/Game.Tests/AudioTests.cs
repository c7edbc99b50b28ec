/*
 * Checks the game's audio in three ways. It confirms that taps in the store start MusicManager's
 * FMOD emitters, and that the test panel's buttons start the AudioSource tracks read out of
 * Hyper.AudioManager by field name. It confirms that PlayBark turns on exactly one of the three
 * bark objects for each dog class. It also confirms that slider volumes are kept in PlayerPrefs
 * across a restart.
 */
using Example;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Job 19: MusicManager's FMOD sounds, ToolAudioManager and its sliders.</summary>
    [Collection("Game")]
    public class AudioTests
    {
        /// <summary>
        /// The field's value is cast to AudioSource, so a name that gives another type fails with
        /// an InvalidCastException at the call.
        /// </summary>
        static AudioSource Track(string field) => (AudioSource)Example.Build.Get(Hyper.AudioManager, field);

        static Slider Slider(string name) => TestGame.Find(name).GetComponent<Slider>();

        static void OpenTestPanel()
        {
            TestGame.WaitForBarracks();
            Commands.Run("scene ManagersTest");
            Commands.Wait(0.2f);
        }

        [Fact]
        public void GameSoundsPlayAndTheTestPanelPlaysSoundsAndMusic()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            MusicManager music = MusicManager.Instance;
            Commands.Run("tap GashaClose");
            Commands.Run("tap StoreButton");
            Assert.True(music.openStore.GetComponent<StudioEventEmitter>().IsPlaying());
            Commands.Run("tap ExchangeSmall");
            Assert.True(music.gainCoins.IsPlaying());

            Commands.Run("scene ManagersTest");
            Commands.Wait(0.2f);
            Commands.Run("tap AudioManager");
            Assert.True(Track("_sfxTrack").isPlaying);
            // The sfx clip only has to start with "Miau", while the music clip must be named
            // exactly "Main".
            Assert.StartsWith("Miau", Track("_sfxTrack").clip.name);
            Commands.Run("tap PlayMusic");
            Assert.True(Track("_musicTrack").isPlaying);
            Assert.Equal("Main", Track("_musicTrack").clip.name);
            TestGame.Tap("StopMusic");
            Assert.False(Track("_musicTrack").isPlaying);
        }

        [Fact]
        public void BarkStrengthFollowsTheDogsClass()
        {
            TestGame.Start();
            TestGame.WaitFor(() => MusicManager.Instance != null, 20);
            MusicManager music = MusicManager.Instance;
            (ShibaClasses.Classes dog, GameObject bark)[] cases =
            {
                (ShibaClasses.Classes.Mecha, music.medbark), (ShibaClasses.Classes.Estrella, music.medbark),
                (ShibaClasses.Classes.Ranger, music.medbark), (ShibaClasses.Classes.Marino, music.medbark),
                (ShibaClasses.Classes.Dona, music.softbark), (ShibaClasses.Classes.Abeja, music.softbark),
                (ShibaClasses.Classes.Aerobics, music.softbark), (ShibaClasses.Classes.MagicalGirl, music.softbark),
                (ShibaClasses.Classes.KungFu, music.hardbark), (ShibaClasses.Classes.Samurai, music.hardbark),
                (ShibaClasses.Classes.Mariachi, music.hardbark), (ShibaClasses.Classes.Luchador, music.hardbark),
                (ShibaClasses.Classes.DOGUINHO, music.softbark),
            };
            foreach ((ShibaClasses.Classes dog, GameObject bark) in cases)
            {
                // All three barks are switched off before each PlayBark, so activeSelf afterwards
                // shows only what that call switched on.
                GameObject[] barks = { music.softbark, music.medbark, music.hardbark };
                foreach (GameObject b in barks)
                {
                    b.SetActive(false);
                }
                music.PlayBark(dog);
                foreach (GameObject b in barks)
                {
                    // The expected bark must be the only active one; the message names the dog and
                    // the bark object that failed.
                    Assert.True(b.activeSelf == (b == bark), dog + " played " + b.name);
                }
            }
        }

        [Fact]
        public void ASlidersFirstRunStoresZeroAndALaterRunSetsItsChannelFromPrefs()
        {
            TestGame.Start();
            OpenTestPanel();
            Assert.Equal(0f, Slider("MusicVolume").value);
            Assert.True(PlayerPrefs.HasKey("MUSIC"));
            // GetFloat's fallback of 1 would show if nothing were stored, so 0 here proves the
            // first run wrote 0 under MUSIC.
            Assert.Equal(0f, PlayerPrefs.GetFloat("MUSIC", 1f));

            // The 0.7 set before Restart must come back exactly, since Assert.Equal compares
            // floats exactly, both in the slider and in the sfx track's volume after the
            // AudioManager tap.
            Commands.Run("set SfxVolume 0.7");
            EngineHost.Pause(true);
            TestGame.Restart();
            OpenTestPanel();
            Assert.Equal(0.7f, Slider("SfxVolume").value);
            Commands.Run("tap AudioManager");
            Assert.Equal(0.7f, Track("_sfxTrack").volume);
        }
    }
}
