using UnityEngine;
using TMPro;

public class LanguageLocalize : MonoBehaviour {

    public TextMeshProUGUI label;
    public string id;
    public delegate void LanguageLocalizer(LanguageLocalize LabelLocalizer);                                            // definimos evento
    public event LanguageLocalizer TextChanged;
    public string addAtTheStart;
    public string addAtTheEnd;
    public bool switchOnjapanesse = false;

	public int MaterialId = 0;

// Use this for initialization
void OnEnable () {
        // Subscribe, then draw at once, so a label that was disabled during a language change
        // still shows the current text and font.
        LanguageWizard.LanguageChanged += new LanguageWizard.LanguageEvent(DrawText);                      // agregamos el evento del cambio de idioma para redibujar el texto
        DrawText();
    }

    private void DrawText()
    {

        // hotfix para graficar sin problemas en paises con fuentes complejas
		label.font = LanguageWizard.CurrentFont;
		label.fontSharedMaterial = LanguageWizard.MaterialPack.GetMaterial(this.MaterialId);

		// ID 8 is Japanese in GetLanguageID; there the prefix and suffix swap places around the
		// text.
		if (switchOnjapanesse && LanguageWizard.GetCurrentLanguageID() == 8)
        {
            label.UpdateText(addAtTheEnd + LanguageWizard.GetGameText(id) + addAtTheStart);
        }
        else
        {

            label.UpdateText(addAtTheStart + LanguageWizard.GetGameText(id) + addAtTheEnd);
        }

        if (TextChanged != null)
        {
            TextChanged(this);
        }
    }

    void OnDisable()
    {
        // A new delegate for the same method removes the one added in OnEnable, since delegates
        // compare equal by target and method.
        LanguageWizard.LanguageChanged -= new LanguageWizard.LanguageEvent(DrawText);
    }
}
