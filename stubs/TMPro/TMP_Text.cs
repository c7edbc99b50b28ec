// Stand-in for TextMesh Pro's text components and font asset (TextMesh Pro is not here): they
// keep their text, font and material; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";

        public string text
        {
            get => m_text;
            set => m_text = value;
        }

        public TMP_FontAsset font;
        public Material fontSharedMaterial;

        public void SetText(string sourceText)
        {
            text = sourceText;
        }

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
