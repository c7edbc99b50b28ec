// Stand-in for UnityEngine.UI's Button (Unity is not here): a tap invokes onClick when the button
// can be used.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable, ITappable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnTap()
        {
            if (IsInteractable())
            {
                onClick.Invoke();
            }
        }
    }
}
