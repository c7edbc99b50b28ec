// Stand-in for UnityEngine's player loop (Unity is not here): the live objects, the Unity messages
// found by name (private and inherited too), activation, destruction and the phases of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(Object obj, float time)> toDestroy = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static int buildDepth;
        internal static bool inFrame;
        internal static bool inEndOfFrame;

        internal static bool Building => buildDepth > 0;

        internal static void Register(Component component) => components.Add(component);

        internal static void BeginBuild() => buildDepth++;

        /// <summary>At the end of the outermost build, wakes every component built meanwhile.</summary>
        internal static void EndBuild()
        {
            buildDepth = Math.Max(0, buildDepth - 1);
            if (buildDepth > 0)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                if (!component.awoken)
                {
                    Refresh(component);
                }
            }
        }

        /// <summary>Brings the messages of a tree up to date after its active state may have changed.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                Refresh(component);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>Awake the first time its object is active, then OnEnable or OnDisable as it turns on or off.</summary>
        internal static void Refresh(Component component)
        {
            if (component.destroyed || component is Transform)
            {
                return;
            }
            if (!component.awoken)
            {
                if (Building || !component.gameObject.activeInHierarchy)
                {
                    return;
                }
                component.awoken = true;
                Call(component, "Awake");
            }
            if (component.IsOn && !component.enabledCalled && !component.destroyed)
            {
                component.enabledCalled = true;
                Call(component, "OnEnable");
            }
            else if (!component.IsOn && component.enabledCalled)
            {
                component.enabledCalled = false;
                Call(component, "OnDisable");
            }
            if (component is MonoBehaviour behaviour && !component.gameObject.activeInHierarchy)
            {
                behaviour.StopAllCoroutines();
            }
        }

        /// <summary>A method of this name, public or not, declared on the type or a base class.</summary>
        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (!messages.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition);
                }
                messages[(type, name)] = found;
            }
            return found;
        }

        internal static object Call(Component component, string name, object arg = null)
        {
            MethodInfo method = FindMessage(component.GetType(), name);
            return method == null ? null : Invoke(component, method, arg);
        }

        /// <summary>Calls method; an exception is logged, as Unity logs it and goes on.</summary>
        internal static object Invoke(object target, MethodInfo method, object arg)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                // A one-parameter message sent without a value gets null, or a default instance
                // when the parameter is a value type, so the reflective call always has an
                // argument to pass.
                object[] args = parameters.Length == 0 ? null : new[] { arg ?? (parameters[0].ParameterType.IsValueType ? Activator.CreateInstance(parameters[0].ParameterType) : null) };
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            catch (Exception e)
            {
                Report(e);
            }
            return null;
        }

        internal static void Report(Exception e)
        {
            Debug.LogException(e);
        }

        /// <summary>Calls the method on every component of an active object that has one.</summary>
        internal static bool SendMessage(GameObject go, string methodName, object value)
        {
            bool received = false;
            if (go.activeInHierarchy)
            {
                foreach (Component component in go.components.ToArray())
                {
                    MethodInfo method = FindMessage(component.GetType(), methodName);
                    if (method != null && !component.destroyed)
                    {
                        received = true;
                        Invoke(component, method, value);
                    }
                }
            }
            return received;
        }

        /// <summary>Sends a message to every component of every active object of the scenes.</summary>
        internal static void Broadcast(string name, object arg = null)
        {
            foreach (Component component in components.ToArray())
            {
                if (component.awoken && !component.destroyed && component.gameObject.activeInHierarchy)
                {
                    Call(component, name, arg);
                }
            }
        }

        internal static void RunStarts()
        {
            foreach (Component component in components.ToArray())
            {
                if (component.enabledCalled && !component.started && !component.destroyed)
                {
                    component.started = true;
                    if (Call(component, "Start") is IEnumerator routine && component is MonoBehaviour behaviour)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
        }

        internal static void RunUpdates(string name)
        {
            foreach (Component component in components.ToArray())
            {
                if (component.enabledCalled && component.started && !component.destroyed)
                {
                    Call(component, name);
                }
            }
        }

        internal static void RunCoroutines(bool endOfFrame)
        {
            inEndOfFrame = endOfFrame;
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.Ready(endOfFrame))
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
            inEndOfFrame = false;
        }

        internal static void RunAnimators()
        {
            foreach (Component component in components.ToArray())
            {
                if (component is Animator animator && animator.enabledCalled && !animator.destroyed)
                {
                    animator.Tick(Time.deltaTime);
                }
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!Object.IsNull(obj))
            {
                toDestroy.Add((obj, Time.time + delay));
            }
        }

        /// <summary>Destroys what is due; run at the end of each frame.</summary>
        internal static void FlushDestroys()
        {
            // The loop repeats because OnDestroy handlers may schedule further destructions that
            // are already due; those are destroyed in the same flush rather than on a later frame.
            var due = toDestroy.Where(d => d.time <= Time.time).ToList();
            while (due.Count > 0)
            {
                toDestroy.RemoveAll(d => d.time <= Time.time);
                foreach ((Object obj, float _) in due)
                {
                    DestroyNow(obj);
                }
                due = toDestroy.Where(d => d.time <= Time.time).ToList();
            }
        }

        /// <summary>OnDisable and OnDestroy, then the object is gone (== null) and detached.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            var tree = new List<GameObject>();
            if (obj is GameObject go)
            {
                Collect(go.transform, tree);
            }
            List<Component> parts = obj is Component single ? new List<Component> { single } : tree.SelectMany(g => g.components).ToList();
            foreach (Component component in parts.Where(c => c.enabledCalled))
            {
                component.enabledCalled = false;
                Call(component, "OnDisable");
            }
            foreach (Component component in parts.Where(c => c.awoken))
            {
                Call(component, "OnDestroy");
            }
            foreach (Component component in parts)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.StopAllCoroutines();
                }
                component.gameObject.components.Remove(component);
            }
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                // Only objects whose parent lies outside the destroyed tree are detached from it;
                // children inside the tree keep their links and are destroyed along with it.
                if (g.transform.parentTransform != null && !tree.Contains(g.transform.parentTransform.gameObject))
                {
                    g.transform.parentTransform.children.Remove(g.transform);
                    g.transform.parentTransform = null;
                }
            }
            obj.destroyed = true;
            components.RemoveAll(c => c.destroyed);
            objects.RemoveAll(g => g.destroyed);
        }

        private static void Collect(Transform t, List<GameObject> tree)
        {
            tree.Add(t.gameObject);
            foreach (Transform child in t.children)
            {
                Collect(child, tree);
            }
        }

        /// <summary>Forgets everything, for EngineHost.Reset.</summary>
        internal static void Clear()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray())
            {
                DestroyNow(go);
            }
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            buildDepth = 0;
            inFrame = false;
            inEndOfFrame = false;
        }
    }
}
