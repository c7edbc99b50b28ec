using TMPro;

public static class TMP_TextExtensions
{
    /// <summary>
    /// Sets the text with the current language's font and the material at materialIndex of its
    /// material pack, so a label drawn after a language change uses the right glyphs.
    /// </summary>
    public static void UpdateText(this TMP_Text text, string value, ushort materialIndex)
    {
        text.font = LanguageWizard.CurrentFont;
        text.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(materialIndex);
        text.text = value;
    }

    /// <summary>
    /// Sets only the text, for a caller that has set the font and material itself.
    /// </summary>
    public static void UpdateText(this TMP_Text text, string value)
    {
        text.text = value;
    }
}
