/*
 * Settings popup that shows and edits the values held in a SettingsData asset: volume,
 * notification display and language. Opening it loads those values into the slider, the
 * notification icon and the language label. Volume and notification changes are written straight
 * back to the asset, and the notification flag also goes to PlayerPrefs. A language is picked
 * through a separate popup and applied through LanguageWizard. Escape steps back one level at a
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SettingsUI : PopUp
{

    [SerializeField] private Sprite[] storeSprites;

    [SerializeField] private Sprite[] notifSprites;
    [SerializeField] private Image storeImage;
    [SerializeField] private Image notifImage;

    [SerializeField] private Slider myVolume;

    [SerializeField] private TextMeshProUGUI languageText;
    [SerializeField] private Slider mySlider;
    [SerializeField] private SettingsData settings;
    [SerializeField] private PopUp languagePop;

    bool notif;

    /// <summary>
    /// Labels are indexed directly by the language ID that LanguageWizard reports, so their order
    /// must follow those IDs.
    /// </summary>
    string[] languages = new string[] { "English", "Español"
    , "Français", "Português", "Русский", "简", "繁體中文", "UNUSED", "日本語", "Deutsch", "Italiano", "한국어", "ภาษาไทย", "Melayu" };

    protected override void ExtraOnEnable()
    {
        base.ExtraOnEnable();

        // The store icon is set to its second sprite on every open, whatever its earlier state.
        storeImage.sprite = storeSprites[1];
        // The slider starts at the saved volume, and VolumeModify writes any later change to both
        // the asset and the music volume.
        mySlider.value = settings.audio;
        if (settings.showNotifications)
        {
            notifImage.sprite = notifSprites[1];
        }
        else
        {
            notifImage.sprite = notifSprites[0];
        }

        SetLanguageText();
    }

    public void VolumeModify()
    {
        settings.audio = mySlider.value;
        MusicManager.Instance.SetVolume(mySlider.value);
    }

    public void TapNotif()
    {
        settings.showNotifications = !settings.showNotifications;
        // The key is stored inverted: 0 when notifications are shown and 1 when they are not.
        PlayerPrefs.SetInt("NOTIFLOCK", settings.showNotifications ? 0 : 1);
        if (settings.showNotifications)
        {
            notifImage.sprite = notifSprites[1];
        }
        else
        {
            notifImage.sprite = notifSprites[0];
        }
    }

    public void TapLanguage(int idLanguage)
    {
        SystemLanguage newLanguage;
        // Button IDs 0 to 12 map to languages, and any other ID falls back to English.
        switch (idLanguage)
        {
            case 0:
                newLanguage = SystemLanguage.English;
                break;
            case 1:
                newLanguage = SystemLanguage.Spanish;
                break;
            case 2:
                newLanguage = SystemLanguage.French;
                break;
            case 3:
                newLanguage = SystemLanguage.Portuguese;
                break;
            case 4:
                newLanguage = SystemLanguage.Russian;
                break;
            case 5:
                newLanguage = SystemLanguage.ChineseSimplified;
                break;
            case 6:
                newLanguage = SystemLanguage.ChineseTraditional;
                break;
            case 7:
                newLanguage = SystemLanguage.Japanese;
                break;
            case 8:
                newLanguage = SystemLanguage.German;
                break;
            case 9:
                newLanguage = SystemLanguage.Italian;
                break;
            case 10:
                newLanguage = SystemLanguage.Korean;
                break;
            case 11:
                newLanguage = SystemLanguage.Thai;
                break;
            case 12:
                newLanguage = SystemLanguage.Malay;
                break;
            default:
                newLanguage = SystemLanguage.English;
                break;
        }

        // The language is applied and saved first, so the label refreshed afterwards reads the new
        // current ID.
        LanguageWizard.SetLanguage(newLanguage);
        settings.languageSelected = newLanguage;
        languagePop.HidePop();
        SetLanguageText();
    }

    void SetLanguageText()
    {
        languageText.text = languages[LanguageWizard.GetCurrentLanguageID()];
    }

    public void CloseLangPop()
    {
        languagePop.HidePop();

    }

    public void TapChangeLang()
    {
        languagePop.gameObject.SetActive(true);

    }

    /// <summary>
    /// Opens an external store page in the system browser.
    /// </summary>
    public void TapRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.rensavia.shibaforce");
    }

    public void TapFace()
    {
        Application.OpenURL("https://www.facebook.com/RensaViaGames/");
    }

    public void Update()
    {
        // If the language picker is open, Escape closes only that. Otherwise it closes settings
        // and reopens the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (languagePop.gameObject.activeSelf)
            { 
                languagePop.HidePop();
                return;
            }
            HidePop();
            UIManager.Instance.ForceOpenMenu();
        }
    }
}
