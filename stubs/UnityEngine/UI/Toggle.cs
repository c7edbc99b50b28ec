// Stand-in for UnityEngine.UI's Toggle (Unity is not here): a tap flips isOn; a change of isOn
// invokes onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, ITappable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();

        [SerializeField] private bool m_IsOn = true;

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn != value)
                {
                    m_IsOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void OnTap()
        {
            if (IsInteractable())
            {
                isOn = !isOn;
            }
        }
    }
}
