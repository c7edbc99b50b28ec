// Stand-in for UnityEngine.EventSystems (Unity is not here): EventSystem knows whether the pointer
// is on a UI object, which is the object of the host's tap (EngineHost.Tap); the pointer handler
// interfaces get the tap's press and release.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem)
            : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
    }

    /// <summary>The base of the UI components: its messages can be overridden.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }
    }

    public class EventSystem : UIBehaviour
    {
        private static EventSystem currentSystem;

        /// <summary>The last EventSystem enabled, while it lives.</summary>
        public static EventSystem current
        {
            get => currentSystem;
            set => currentSystem = value;
        }

        protected override void OnEnable()
        {
            currentSystem = this;
        }

        public bool IsPointerOverGameObject() => EngineHost.pointerOverUI != null;

        /// <summary>The UI object under the pointer during a tap on UI, else nothing.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (EngineHost.pointerOverUI != null)
            {
                raycastResults.Add(new RaycastResult());
            }
        }
    }
}
