// Stand-in for UnityEngine's MonoBehaviour (Unity is not here): a script component with
// coroutines and Invoke; the frame loop sends it the Unity messages by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs routine up to its first yield now and the rest in the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new System.NullReferenceException("routine is null");
            }
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            coroutines.Add(coroutine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = Engine.FindMessage(GetType(), methodName);
            if (Engine.Invoke(this, method, value) is IEnumerator routine)
            {
                Coroutine coroutine = StartCoroutine(routine);
                if (coroutine != null)
                {
                    coroutine.methodName = methodName;
                }
                return coroutine;
            }
            Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
            return null;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.routine == routine).ToArray())
            {
                StopCoroutine(coroutine);
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
                coroutines.Remove(routine);
            }
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.methodName == methodName).ToArray())
            {
                StopCoroutine(coroutine);
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                StopCoroutine(coroutine);
            }
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.InvokeCall { owner = this, methodName = methodName, time = Time.time + time, repeatRate = repeatRate });
        }

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);

        public bool IsInvoking() => Engine.invokes.Any(i => i.owner == this);

        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.owner == this && i.methodName == methodName);
    }
}
