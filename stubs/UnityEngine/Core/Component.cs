// Stand-in for UnityEngine's Component and Behaviour (Unity is not here): a part of a GameObject;
// a Behaviour can be enabled and disabled.

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;
        internal bool enabledCalled;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        internal override string GetName() => gameObject != null ? gameObject.name : base.GetName();

        internal override void SetName(string value)
        {
            if (gameObject != null)
            {
                gameObject.name = value;
            }
            else
            {
                base.SetName(value);
            }
        }

        /// <summary>Whether the Unity messages see this component as on.</summary>
        internal virtual bool IsOn => gameObject.activeInHierarchy;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue != value)
                {
                    enabledValue = value;
                    Engine.Refresh(this);
                }
            }
        }

        public bool isActiveAndEnabled => enabledValue && gameObject.activeInHierarchy;

        internal override bool IsOn => enabledValue && gameObject.activeInHierarchy;
    }
}
