using System;
using System.Globalization;
using System.IO;
using Example;
using FMODUnity;
using TMPro;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 15 (settings) and 18 (localization).</summary>
    [Collection("Game")]
    public class LanguageTests
    {
        static GameObject Find(string name) => Commands.Find(name, g => true);

        static TMP_Text Label(string name) => Find(name).GetComponent<TMP_Text>();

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
            Commands.Run("set VolumeSlider 0.4");
            RuntimeManager.GetBus("bus:/MasterBus").getVolume(out float volume);
            Assert.Equal(0.4f, volume);

            // The asset starts with notifications off: on, off (nothing scheduled), on (scheduled).
            int scheduled = NPBinding.NotificationService.ScheduledNotifications.Count;
            Commands.Run("tap NotificationsButton");
            Commands.Run("tap NotificationsButton");
            Hyper.Notifications.CreateNotification(30, "off", "t");
            Assert.Equal(scheduled, NPBinding.NotificationService.ScheduledNotifications.Count);
            Commands.Run("tap NotificationsButton");
            Hyper.Notifications.CreateNotification(30, "on", "t");
            Assert.Equal(scheduled + 1, NPBinding.NotificationService.ScheduledNotifications.Count);

            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Commands.Run("tap RateButton");
                Commands.Run("tap FacebookButton");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("OpenURL https://play.google.com/", output.ToString());
            Assert.Contains("OpenURL https://www.facebook.com/", output.ToString());

            SettingsUI settings = UIManager.Instance.popSettings;
            GameObject list = ((PopUp)Example.Build.Get(settings, "languagePop")).gameObject;
            Commands.Run("tap LanguageButton");
            Commands.Run("key escape");
            EngineHost.Wait(0.1f);
            Assert.False(list.activeSelf);
            Assert.True(settings.gameObject.activeSelf);
            Commands.Run("key escape");
            EngineHost.Wait(0.1f);
            Assert.False(settings.gameObject.activeSelf);

            EngineHost.Pause(true);
            Serializer_Settings.SettingsSaveData saved = JsonUtility.FromJson<Serializer_Settings.SettingsSaveData>(File.ReadAllText(SettingsFile));
            Assert.Equal(0.4f, saved.audio);
            Assert.True(saved.notification);
        }

        [Fact]
        public void ChangingTheLanguageRelabelsEveryLocalizedTextWithItsFontAndARestartKeepsIt()
        {
            StartInSettings();
            Commands.Run("tap LanguageButton");
            Commands.Run("tap Lang_Japanese");
            Assert.Equal("Boku2-Bold SDF", Label("SettingsTitle").font.name);
            Assert.Equal("Boku2-Bold SDF Normal", Label("RateButtonLabel").fontSharedMaterial.name);

            Commands.Run("tap LanguageButton");
            Commands.Run("tap Lang_Spanish");
            Assert.Equal("Ajustes", Label("SettingsTitle").text);
            Assert.Equal("Jellee-Roman SDF", Label("SettingsTitle").font.name);
            Assert.Equal("Volumen", Label("VolumeLabel").text);
            Assert.Equal("Califícanos", Label("RateButtonLabel").text);
            Assert.Equal("Reclutar", Label("RecruitTitle").text);
            Assert.Equal("Español", Label("LanguageName").text);

            EngineHost.Pause(true);
            TestGame.Restart();
            TestGame.WaitForBarracks();
            Assert.Equal(SystemLanguage.Spanish, LanguageWizard.currentLanguage);
            Assert.Equal("Reclutar", Label("RecruitTitle").text);
        }

        [Fact]
        public void EachLanguageButtonSetsItsLanguageAndTheLabelReadsItsName()
        {
            StartInSettings();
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
                Assert.Equal(SystemLanguage.German, LanguageWizard.currentLanguage);
                Assert.Equal(SystemLanguage.German, GameAssets.Settings.languageSelected);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void JapaneseSwapsALabelsPrefixAndSuffix()
        {
            TestGame.Register();
            LanguageLocalize swapped = Localized(true);
            LanguageLocalize plain = Localized(false);
            LanguageWizard.SetLanguage(SystemLanguage.Japanese);
            Assert.Equal("]Level[", swapped.label.text);
            Assert.Equal("[Level]", plain.label.text);
            LanguageWizard.SetLanguage(SystemLanguage.English);
            Assert.Equal("[Level]", swapped.label.text);
        }

        static LanguageLocalize Localized(bool switchOnJapanese)
        {
            GameObject go = Example.Build.Ui("Label", null, false);
            LanguageLocalize localize = go.AddComponent<LanguageLocalize>();
            localize.label = go.AddComponent<TextMeshProUGUI>();
            localize.id = "Prize_Level";
            localize.addAtTheStart = "[";
            localize.addAtTheEnd = "]";
            localize.switchOnjapanesse = switchOnJapanese;
            go.SetActive(true);
            return localize;
        }

        [Fact]
        public void AnUnknownKeyGivesTheNotLocalizedMarkerInEveryTable()
        {
            TestGame.Register();
            LanguageWizard.SetLanguage(SystemLanguage.Spanish);
            Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetGameText("No_Such_Key"));
            Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetColText("No_Such_Key"));
            Assert.Equal("??? KEY NOT LOCALIZAED", LanguageWizard.GetDogText("No_Such_Key"));
        }
    }
}
