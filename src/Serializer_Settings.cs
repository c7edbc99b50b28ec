/*
 * Persists the audio level, notification choice and language from a SettingsData asset to
 * Settings.json, keeping one instance across scenes through a static flag. Load runs at Awake when
 * serialize is set and Save on pause, and saving follows the tutorial event raised by
 * Serializer_General, which switches it off while the tutorial is active. The language comes from
 * the file when present, otherwise from the device's system language mapped onto the supported
 * set.
 */
using UnityEngine;

public class Serializer_Settings : MonoBehaviour, ISerializer
{
    #region Variables


    [Header("Allow the game to save/load data")]
    [SerializeField] private bool serialize = false;

    #region Paths
    private string jsonName = "Settings.json";
    private string path;
    #endregion

    [SerializeField] private SettingsData settings;

    private Helpers.JsonReader jsonReader;

    #endregion

    /// <summary>
    /// Static flag marking that a settings serializer already exists; a later copy destroys itself
    /// in Awake. It stays true for the rest of the session.
    /// </summary>
    public static bool exist = false;
    #region Methods

    private void Awake()
    {
        if (exist == false)
        {
            exist = true;
            DontDestroyOnLoad(this.gameObject);
            jsonReader = new Helpers.JsonReader();
            path = jsonReader.GetPersistentPath(ref jsonName);
            if (serialize) Load();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        DeleteSaveData.DeleteData += StopSerializer;
        // Requires Serializer_General.Instance to be set already, so the general serializer must
        // have run its Awake before this object is enabled.
        Serializer_General.Instance.TutorialActive += ModifySerializer;
    }

    private void OnDisable()
    {
        DeleteSaveData.DeleteData -= StopSerializer;
        Serializer_General.Instance.TutorialActive -= ModifySerializer;
    }

    private void ModifySerializer(bool value)
    {
        serialize = !value;
    }
    private void StopSerializer()
    {
        serialize = false;
    }

    public void OnApplicationPause(bool pauseStatus) //Detects when the game is put on hold
    {
        if (pauseStatus)
        {
            if (serialize == true) Save();
        }
    }

    public void Save()
    {
        SettingsSaveData _settingsData = new SettingsSaveData
        {
            audio = settings.audio,
            notification = settings.showNotifications,
            language = settings.languageSelected
        };

        jsonReader.WriteToJson(ref path, _settingsData);
    }
    public void Load()
    {
        if (jsonReader.FileExist(ref path))
        {
            SettingsSaveData _settingsData = new SettingsSaveData();
            _settingsData = jsonReader.ReadFromJson(ref path, _settingsData);
            settings.audio = _settingsData.audio;
            settings.showNotifications = _settingsData.notification;
            // For data reporting version 0.1 the stored language is ignored and detected from the
            // system; SettingsSaveData instances start at 0.2, so data written with that value
            // takes the stored language.
            if(_settingsData.versionString == "0.1")
            {
                SetLang();
            }
            else
            {
                settings.languageSelected = _settingsData.language;
                LanguageWizard.SetLanguage(_settingsData.language);
            }
        }
        else
        {
            // No file on first run: the language is detected from the system, while audio and
            // notifications keep the asset's values.
            SetLang();
        }


    }

    /// <summary>
    /// Maps the device's system language onto the supported ones: generic Chinese counts as
    /// Simplified, and any unlisted language, such as Japanese, falls back to English. Whatever
    /// LanguageWizard ends up with is then written to settings, so a later Save stores it.
    /// </summary>
    private void SetLang()
    {
        if (Application.systemLanguage == SystemLanguage.English)//English
        {
            LanguageWizard.SetLanguage(SystemLanguage.English);
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)//Spanish
        {
            LanguageWizard.SetLanguage(SystemLanguage.Spanish);
        }
        else if (Application.systemLanguage == SystemLanguage.French)//French
        {
            LanguageWizard.SetLanguage(SystemLanguage.French);
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)//Portuguese
        {
            LanguageWizard.SetLanguage(SystemLanguage.Portuguese);
        }
        else if (Application.systemLanguage == SystemLanguage.Russian)//Russian
        {
            LanguageWizard.SetLanguage(SystemLanguage.Russian);
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)//Chinese Simplified
        {
            LanguageWizard.SetLanguage(SystemLanguage.ChineseSimplified);
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)//Chinese Traditional
        {
            LanguageWizard.SetLanguage(SystemLanguage.ChineseTraditional);
        }
        else if (Application.systemLanguage == SystemLanguage.German)//German
        {
            LanguageWizard.SetLanguage(SystemLanguage.German);
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)//Italian
        {
            LanguageWizard.SetLanguage(SystemLanguage.Italian);
        }
        else if (Application.systemLanguage == SystemLanguage.Korean)//Korean
        {
            LanguageWizard.SetLanguage(SystemLanguage.Korean);
        }
        else if (Application.systemLanguage == SystemLanguage.Thai)//Thai
        {
            LanguageWizard.SetLanguage(SystemLanguage.Thai);
        }
        else
        {
            LanguageWizard.SetLanguage(SystemLanguage.English);
        }
        settings.languageSelected = LanguageWizard.currentLanguage;
    }

    #endregion

    #region Structs

    [System.Serializable]
    public class SettingsSaveData
    {
        public string versionString = "0.2";

        public float audio;
        /// <summary>
        /// Stored under this name but copied to and from settings.showNotifications.
        /// </summary>
        public bool notification;
        public SystemLanguage language;

    }
    #endregion
}
