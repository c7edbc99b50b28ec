// Stand-in for UnityEngine's ScriptableObject (Unity is not here): a data asset made in code.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Engine.Invoke(instance, Engine.FindMessage(type, "Awake"), null);
            Engine.Invoke(instance, Engine.FindMessage(type, "OnEnable"), null);
            return instance;
        }
    }
}
