/*
 * Provides button hooks that set LanguageWizard's material index or switch its language to one of
 * four fixed languages.
 */
using UnityEngine;

public class LocalizationTest : MonoBehaviour
{

    //MATERIAL
    public void ChangeMaterialIndex(int index)
    {
        // The cast keeps only the low 16 bits, so a negative index wraps; for example, -1 becomes
        // 65535.
        LanguageWizard.CurrentMaterialIndex = (ushort)index;
    }

    //LANGUAGE
    public void ChangeToRussian()
    {
        LanguageWizard.SetLanguage(SystemLanguage.Russian);
    }
    public void ChangeToJapanese()
    {
        LanguageWizard.SetLanguage(SystemLanguage.Japanese);
    }

    public void ChangeToSpanish()
    {
        LanguageWizard.SetLanguage(SystemLanguage.Spanish);
    }
    public void ChangeToEnglish()
    {
        LanguageWizard.SetLanguage(SystemLanguage.English);
    }

    private void GetCurrentLanguage()
    {
        SystemLanguage curr = LanguageWizard.currentLanguage;
    }
}
