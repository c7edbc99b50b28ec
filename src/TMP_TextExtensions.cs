using TMPro;

public static class TMP_TextExtensions
{
    /// <summary>
    /// Sets the text with the current language's font and the material at materialIndex of its
    /// material pack, so a label drawn after a language change uses the right glyphs.
    /// </summary>
    public static void UpdateText(this TMP_Text text, string value, ushort materialIndex = 0)
    {
        text.font = LanguageWizard.CurrentFont;
        if (LanguageWizard.MaterialPack != null)
        {
            text.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(materialIndex);
        }
        text.text = value;
    }
}
