// Stand-in for UnityEngine's Resources (Unity is not here): a registry of assets by path that the
// host fills (EngineHost.RegisterResource); a path nobody registered gives null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Func<Object>> makers = new Dictionary<string, Func<Object>>();
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static void Register(string path, Func<Object> make)
        {
            makers[path] = make;
            loaded.Remove(path);
        }

        internal static void Clear()
        {
            makers.Clear();
            loaded.Clear();
        }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset) && asset != null)
            {
                return asset;
            }
            if (!makers.TryGetValue(path, out Func<Object> make))
            {
                return null;
            }
            Engine.BeginBuild();
            try
            {
                asset = make();
                if (asset is GameObject go && !go.isAsset)
                {
                    EngineHost.MakePrefab(go);
                }
            }
            finally
            {
                Engine.EndBuild();
            }
            loaded[path] = asset;
            return asset;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        /// <summary>Nothing is held in memory apart from the registry, so nothing is freed.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }
}
