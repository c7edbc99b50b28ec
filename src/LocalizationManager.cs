/*
 * Keeps a single instance alive across scene loads and sets Japanese as the language once, on
 * first Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Instance;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != null)
        {
            // Duplicates destroy themselves and skip initialization.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        InitLocalization();
    }
    void InitLocalization()
    {
        LanguageWizard.SetLanguage(SystemLanguage.Japanese);
    }
}
