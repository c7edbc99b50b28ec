// Stand-in for the copying behind UnityEngine's Object.Instantiate (Unity is not here): copies an
// object tree with its components' fields. References to objects inside the copied tree point to
// the copies; lists, arrays and [Serializable] plain classes are copied; delegates whose target is
// in the tree call the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        /// <summary>Fields declared here belong to the stand-in itself and are set up by hand.</summary>
        private static readonly HashSet<Type> OwnTypes = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform)
        };

        internal static Object Instantiate(Object original, (Vector3, Quaternion)? place)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject source = (original as GameObject) ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                copy.AfterCopy();
                return copy;
            }
            Engine.BeginBuild();
            GameObject root = CopyTree(source, map);
            var pending = new List<Object>(map.Count);
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Component component)
                {
                    CopyFields(component, (Component)pair.Value, map);
                    pending.Add((Component)pair.Value);
                }
            }
            foreach (Object copy in pending)
            {
                copy.AfterCopy();
            }
            root.name = source.name + "(Clone)";
            if (place.HasValue)
            {
                root.transform.position = place.Value.Item1;
                root.transform.rotation = place.Value.Item2;
            }
            else
            {
                root.transform.position = source.transform.position;
                root.transform.rotation = source.transform.rotation;
            }
            Engine.EndBuild();
            return (Object)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, true)
            {
                tag = source.tag,
                layer = source.layer,
                activeSelfValue = source.activeSelfValue
            };
            map[source] = copy;
            foreach (Component component in source.components)
            {
                if (component.destroyed)
                {
                    continue;
                }
                var c = (Component)Activator.CreateInstance(component.GetType(), true);
                c.gameObject = copy;
                if (c is Transform t)
                {
                    t.CopyPlace((Transform)component);
                    copy.AttachTransform(t);
                }
                else
                {
                    copy.components.Add(c);
                    Engine.Register(c);
                }
                if (c is Behaviour b)
                {
                    b.enabledValue = ((Behaviour)component).enabledValue;
                }
                map[component] = c;
            }
            foreach (Transform child in source.transform.children)
            {
                if (!child.destroyed)
                {
                    GameObject childCopy = CopyTree(child.gameObject, map);
                    childCopy.transform.parentTransform = copy.transform;
                    copy.transform.children.Add(childCopy.transform);
                }
            }
            return copy;
        }

        private static void CopyFields(object source, object copy, Dictionary<object, object> map)
        {
            for (Type type = source.GetType(); type != null && !OwnTypes.Contains(type) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, CopyValue(field.GetValue(source), map));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            // A struct comes back as one value, so a list or array held inside it stays shared
            // with the original; Unity copies the contents of a struct it serializes.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            if (value is Object)
            {
                return value;
            }
            if (value is Delegate d)
            {
                // Unity's serializer does not copy delegate fields; this stub copies them and
                // points the ones aimed into the copied tree at the copies.
                return CopyDelegate(d, map);
            }
            Type type = value.GetType();
            if (value is Array array)
            {
                if (array.Rank != 1)
                {
                    return array.Clone();
                }
                var arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = arrayCopy;
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return arrayCopy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var listCopy = (IList)Activator.CreateInstance(type);
                map[value] = listCopy;
                foreach (object item in (IList)value)
                {
                    listCopy.Add(CopyValue(item, map));
                }
                return listCopy;
            }
            if (IsSerializable(type))
            {
                object objCopy = RuntimeHelpers.GetUninitializedObject(type);
                map[value] = objCopy;
                CopyFields(value, objCopy, map);
                return objCopy;
            }
            // Any other reference, such as a dictionary or a class without [Serializable], is
            // shared with the original here; Unity does not serialize such fields, so its clone
            // does not get the original's reference.
            return value;
        }

        /// <summary>[Serializable] here or on a base class, outside the .NET libraries.</summary>
        private static bool IsSerializable(Type type)
        {
            for (Type t = type; t != null && !(t.Namespace ?? "").StartsWith("System"); t = t.BaseType)
            {
                if (t.IsDefined(typeof(SerializableAttribute), false))
                {
                    return true;
                }
            }
            return false;
        }

        private static Delegate CopyDelegate(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (Delegate single in d.GetInvocationList())
            {
                Delegate part = single;
                if (single.Target != null && map.TryGetValue(single.Target, out object target))
                {
                    part = Delegate.CreateDelegate(single.GetType(), target, single.Method);
                }
                result = Delegate.Combine(result, part);
            }
            return result;
        }
    }
}
