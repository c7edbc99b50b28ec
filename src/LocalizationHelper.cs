/*
 * Localizes a UI TextMeshProUGUI. Enabling sets the current font and, when mustUpdateText is set,
 * the text for localizationID, and subscribes to LanguageChanged so each later change repeats that
 * refresh until the object is disabled.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

[RequireComponent(typeof(TextMeshProUGUI))]
public class LocalizationHelper : MonoBehaviour
{
    /// <summary>
    /// Clear this to swap only the font and keep text that is set elsewhere.
    /// </summary>
    public bool mustUpdateText = true;

    public string localizationID;
    TextMeshProUGUI myTextMeshPro;

    void Awake()
    {
        myTextMeshPro = GetComponent<TextMeshProUGUI>();
    }

    void OnEnable()
    {
        myTextMeshPro.font = LanguageWizard.CurrentFont;

        if (mustUpdateText)
        {
            myTextMeshPro.text = LanguageWizard.GetGameText(localizationID);
        }
        
        myTextMeshPro.ForceMeshUpdate(true);
        LanguageWizard.LanguageChanged += OnLanguageChange;
    }

    void OnDisable()
    {
        LanguageWizard.LanguageChanged -= OnLanguageChange;
    }

    void OnLanguageChange()
    {
        myTextMeshPro.font = LanguageWizard.CurrentFont;

        if (mustUpdateText)
        {
            myTextMeshPro.text = LanguageWizard.GetGameText(localizationID);
        }

        myTextMeshPro.ForceMeshUpdate(true);
    }

}
