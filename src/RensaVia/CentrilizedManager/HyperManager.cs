/*
 * Awake gathers every HyperToolManager present in the scene, calls Init on each, and keeps this
 * object across scene loads. GetManager<T> finds the hub lazily with FindObjectOfType and returns
 * the first collected manager of type T, or null. Managers created after Awake are not in the
 * list. The result is typed as the base class, so callers cast it to T themselves.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    public class HyperManager : MonoBehaviour
    {
        /// <summary>
        /// Cached after the first lookup, so FindObjectOfType runs only while the field is null.
        /// </summary>
        static HyperManager Instance;

        List<HyperToolManager> _managers;

        static HyperManager instance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = (HyperManager)FindObjectOfType(typeof(HyperManager));
                }

                return Instance;
            }
        }

        void Awake()
        {
            _managers = new List<HyperToolManager>(FindObjectsOfType<HyperToolManager>());

            foreach (HyperToolManager manager in _managers)
            {
                manager.Init();
            }

            DontDestroyOnLoad(gameObject);
        }

        public static HyperToolManager GetManager<T>() where T : HyperToolManager
        {
            // Scans in list order. If several managers are of type T, the first one found wins.
            for (int i = 0; i < instance._managers.Count; i++)
            {
                if (instance._managers[i] is T)
                    {
                        try
                        {
                            return (T)instance._managers[i];
                        }
                        catch
                        {
                            return null;
                        }

                    }
            }

            return null;
                
        }
    }

    public abstract class HyperToolManager : MonoBehaviour
    {
        public abstract void Init();
    }
}
