// Stand-in for UnityEngine.UI's Graphic, MaskableGraphic and Selectable (Unity is not here): a UI
// element keeps its colour and state; nothing is drawn.

namespace UnityEngine.UI
{
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Selectable : UnityEngine.EventSystems.UIBehaviour
    {
        public bool interactable = true;

        /// <summary>
        /// True when this takes a tap: active, enabled, interactable, and every CanvasGroup above
        /// lets taps through and is interactable.
        /// </summary>
        public bool IsInteractable()
        {
            if (!interactable || !isActiveAndEnabled)
            {
                return false;
            }
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && (!group.interactable || !group.blocksRaycasts))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
