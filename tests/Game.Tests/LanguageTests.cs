/*
 * Checks the settings popup and localization by driving the game from the Barracks, finding
 * TextMeshPro labels by object name, and reading back Settings.json from the persistent data
 * folder. StartInSettings starts past the tutorial, closes the gashapon popup, then opens Settings
 * from the main menu. The saved file is read, and the game restarted, only after
 * EngineHost.Pause(true). The UI culture test restores the original culture in a finally block, so
 * later tests run under the culture they started with.
 */
using System;
using System.Globalization;
using System.IO;
using Example;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 15 (settings) and 18 (localization).</summary>
    [Collection("Game")]
    public class LanguageTests
    {
        static TMP_Text Label(string name) => TestGame.Find(name).GetComponent<TMP_Text>();

        static string SettingsFile => Path.Combine(Application.persistentDataPath, "Settings.json");

        static void StartInSettings()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            Commands.Run("tap GashaClose");
            Commands.Run("tap MenuButton");
            Commands.Run("tap MenuSettings");
        }

        [Fact]
        public void SettingsSetVolumeAndNotificationsOpenTheLinksAndEscapeClosesTheListFirst()
        {
            StartInSettings();
            // Moving the slider to 0.4 must show up in the log as the master bus volume.
            Assert.Contains("[FMOD] bus:/MasterBus volume 0.4", TestGame.Output(() => Commands.Run("set VolumeSlider 0.4")));

            // The asset starts with notifications off: on, off (nothing scheduled), on (scheduled).
            Commands.Run("tap NotificationsButton");
            Commands.Run("tap NotificationsButton");
            // CreateNotification is called directly, so the test checks whether the current
            // setting blocks scheduling.
            Assert.DoesNotContain("notification scheduled", TestGame.Output(() => Hyper.Notifications.CreateNotification(30, "off", "t")));
            Commands.Run("tap NotificationsButton");
            Assert.Contains("notification scheduled", TestGame.Output(() => Hyper.Notifications.CreateNotification(30, "on", "t")));

            string links = TestGame.Output(() =>
            {
                Commands.Run("tap RateButton");
                Commands.Run("tap FacebookButton");
            });
            Assert.Contains("OpenURL https://play.google.com/", links);
            Assert.Contains("OpenURL https://www.facebook.com/", links);

            SettingsUI settings = UIManager.Instance.popSettings;
            // languagePop is a private field of the settings popup, read by name.
            GameObject list = ((PopUp)Example.Build.Get(settings, "languagePop")).gameObject;
            Commands.Run("tap LanguageButton");
            // The first escape closes only the language list, and the second closes the settings
            // popup.
            Commands.Run("key escape");
            TestGame.WaitFor(() => !list.activeSelf, 2);
            Assert.True(settings.gameObject.activeSelf);
            Commands.Run("key escape");
            TestGame.WaitFor(() => !settings.gameObject.activeSelf, 2);

            EngineHost.Pause(true);
            Serializer_Settings.SettingsSaveData saved = JsonUtility.FromJson<Serializer_Settings.SettingsSaveData>(File.ReadAllText(SettingsFile));
            // The saved file holds the final state: audio 0.4 and notifications on.
            Assert.Equal(0.4f, saved.audio);
            Assert.True(saved.notification);
        }

        [Fact]
        public void ChangingTheLanguageRelabelsEveryLocalizedTextWithItsFontAndARestartKeepsIt()
        {
            StartInSettings();
            Commands.Run("tap LanguageButton");
            Commands.Run("tap Lang_Japanese");
            // Japanese changes both the font asset and the material of the labels.
            Assert.Equal("Boku2-Bold SDF", Label("SettingsTitle").font.name);
            Assert.Equal("Boku2-Bold SDF Normal", Label("RateButtonLabel").fontSharedMaterial.name);

            Commands.Run("tap LanguageButton");
            Commands.Run("tap Lang_Spanish");
            Assert.Equal("Ajustes", Label("SettingsTitle").text);
            Assert.Equal("Jellee-Roman SDF", Label("SettingsTitle").font.name);
            Assert.Equal("Volumen", Label("VolumeLabel").text);
            Assert.Equal("Califícanos", Label("RateButtonLabel").text);
            Assert.Equal("Reclutar", Label("RecruitTitle").text);
            // LanguageName shows the language's own name.
            Assert.Equal("Español", Label("LanguageName").text);

            EngineHost.Pause(true);
            TestGame.Restart();
            TestGame.WaitForBarracks();
            // After the restart, Spanish is still the current language and labels are already in
            // Spanish.
            Assert.Equal(SystemLanguage.Spanish, LanguageWizard.currentLanguage);
            Assert.Equal("Reclutar", Label("RecruitTitle").text);
        }

        [Fact]
        public void EachLanguageButtonSetsItsLanguageAndTheLabelReadsItsName()
        {
            StartInSettings();
            // buttons and names are parallel arrays. Each button suffix also parses as a
            // SystemLanguage value, and that value is what the tap must select.
            string[] buttons = { "English", "Spanish", "French", "Portuguese", "Russian", "ChineseSimplified", "ChineseTraditional", "Japanese", "German", "Italian", "Korean", "Thai", "Malay" };
            string[] names = { "English", "Español", "Français", "Português", "Русский", "简", "繁體中文", "日本語", "Deutsch", "Italiano", "한국어", "ภาษาไทย", "Melayu" };
            for (int i = 0; i < buttons.Length; i++)
            {
                Commands.Run("tap LanguageButton");
                Commands.Run("tap Lang_" + buttons[i]);
                Assert.Equal(Enum.Parse<SystemLanguage>(buttons[i]), GameAssets.Settings.languageSelected);
                Assert.Equal(names[i], Label("LanguageName").text);
            }
        }

        [Fact]
        public void AFirstRunTakesTheSystemLanguageAndKeepsItOnTheNextLaunch()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            try
            {
                // On a first run with es-ES as the UI culture, the game chooses Spanish.
                CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
                TestGame.StartAfterTutorial();
                TestGame.WaitForBarracks();
                Assert.Equal(SystemLanguage.Spanish, GameAssets.Settings.languageSelected);
                Assert.Equal("Reclutar", Label("RecruitTitle").text);
                EngineHost.Pause(true);

                // A saved choice outlives a change of the system language...
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                TestGame.Restart();
                TestGame.WaitForBarracks();
                Assert.Equal(SystemLanguage.Spanish, LanguageWizard.currentLanguage);

                // ...but an old save (version 0.1) takes the system's again.
                File.WriteAllText(SettingsFile, "{\"versionString\":\"0.1\",\"audio\":1,\"language\":" + (int)SystemLanguage.French + "}");
                TestGame.Restart();
                TestGame.WaitForBarracks();
                // The stored French value is dropped, and German from the current UI culture is
                // both used and saved.
                Assert.Equal(SystemLanguage.German, LanguageWizard.currentLanguage);
                Assert.Equal(SystemLanguage.German, GameAssets.Settings.languageSelected);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void AnUnknownKeyGivesTheNotLocalizedMarkerInEveryTable()
        {
            TestGame.Register();
            LanguageWizard.SetLanguage(SystemLanguage.Spanish);
            // The same marker, spelled as the code spells it, comes back from the game,
            // collectible and dog tables alike.
            Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetGameText("No_Such_Key"));
            Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetColText("No_Such_Key"));
            Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetDogText("No_Such_Key"));
        }
    }
}
