/*
 * Shows tapeteEnglish for every language except Spanish, checking on enable and again on each
 * LanguageChanged until disabled.
 */
using UnityEngine;

public class LocalizationTepete : MonoBehaviour
{
    public GameObject tapeteEnglish;

    void OnEnable()
    {

        if(LanguageWizard.currentLanguage == SystemLanguage.Spanish)
            tapeteEnglish.SetActive(false);
        else
            tapeteEnglish.SetActive(true);

        // Paired with the removal in OnDisable so a disabled object stops reacting to language
        // changes.
        LanguageWizard.LanguageChanged += OnLanguageChange;

    }

    void OnDisable()
    {
        LanguageWizard.LanguageChanged -= OnLanguageChange;
    }

    void OnLanguageChange()
    {
        if (LanguageWizard.currentLanguage == SystemLanguage.Spanish)
            tapeteEnglish.SetActive(false);
        else
            tapeteEnglish.SetActive(true);
    }
}
