// Stand-in for UnityEngine.UI's ScrollRect (Unity is not here): keeps its scroll position, 0 to 1
// (1 is the top).

namespace UnityEngine.UI
{
    public class ScrollRect : UnityEngine.EventSystems.UIBehaviour
    {
        private float m_Vertical = 1f;

        public float verticalNormalizedPosition
        {
            get => m_Vertical;
            set => m_Vertical = Mathf.Clamp01(value);
        }
    }
}
