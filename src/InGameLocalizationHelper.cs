/*
 * Keeps a world-space TextMeshPro label in the current language. Enabling applies the current font
 * and, when mustUpdateText is set, the text for localizationID, then repeats that refresh on every
 * LanguageChanged until disabled.
 */
using UnityEngine;
using TMPro;
public class InGameLocalizationHelper : MonoBehaviour
{

    public bool mustUpdateText = true;
    public string localizationID;
    TextMeshPro myTextMeshPro;

    void Awake()
    {
        myTextMeshPro = GetComponent<TextMeshPro>();
    }

    void OnEnable()
    {
        myTextMeshPro.font = LanguageWizard.CurrentFont;

        if (mustUpdateText)
        {
            myTextMeshPro.text = LanguageWizard.GetGameText(localizationID);
        }
        
        // Rebuilds the mesh right away so the new font and text show without waiting for the next
        // update.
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
