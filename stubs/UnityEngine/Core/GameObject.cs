// Stand-in for UnityEngine's GameObject (Unity is not here): a named node of the hierarchy with its
// components, active state, tag and layer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool dontDestroyOnLoad;

        /// <summary>An asset (prefab): outside every scene, never ticked, kept across scene loads.</summary>
        internal bool isAsset;

        public GameObject(string name)
            : this(name, new Type[0])
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            bool rect = components.Any(t => typeof(RectTransform).IsAssignableFrom(t));
            AttachTransform(rect ? new RectTransform() : new Transform());
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        /// <summary>For copies made by Instantiate: no transform yet.</summary>
        internal GameObject(string name, bool bare)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public GameObject gameObject => this;

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return activeSelfValue && !destroyed && (parent == null ? !isAsset : parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object quietly ignores SetActive in this stub, while Unity throws
            // MissingReferenceException.
            if (value == activeSelfValue || destroyed)
            {
                return;
            }
            activeSelfValue = value;
            Engine.Refresh(this);
        }

        /// <summary>
        /// Any string is compared as it is here, while Unity reports an error for a tag that is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        internal void AttachTransform(Transform t)
        {
            t.gameObject = this;
            if (transform == null)
            {
                components.Insert(0, t);
            }
            else
            {
                components[0] = t;
            }
            transform = t;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // This stub adds only the first type that a RequireComponent names, while Unity
                // also adds the second and third.
                if (require.m_Type0 != null && GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (!componentType.IsInstanceOfType(transform))
                {
                    var replacement = (Transform)Activator.CreateInstance(componentType);
                    replacement.TakeOver(transform);
                    AttachTransform(replacement);
                }
                return transform;
            }
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            Engine.Register(component);
            Engine.Refresh(component);
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            // This search also covers inactive objects, while Unity's default skips components on
            // inactive GameObjects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }
    }
}
