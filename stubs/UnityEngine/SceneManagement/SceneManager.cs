// Stand-in for UnityEngine.SceneManagement (Unity is not here): the build's scenes are builders the
// host registers (EngineHost.RegisterScene). Loading destroys what is not DontDestroyOnLoad, then
// builds the scene anew; a load asked for during a frame (or a load) happens at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        /// <summary>
        /// Only Single exists here; Unity also has Additive, which keeps the scenes that are
        /// already loaded.
        /// </summary>
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private sealed class PendingLoad
        {
            public int index;
            public LoadSceneMode mode;
            public AsyncOperation operation;
        }

        private static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static readonly List<PendingLoad> pending = new List<PendingLoad>();
        private static Scene active = new Scene { name = "" };
        private static bool loading;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void Register(string name, Action build) => scenes.Add((name, build));

        internal static void Clear()
        {
            scenes.Clear();
            pending.Clear();
            loading = false;
            active = new Scene { name = "" };
            sceneLoaded = null;
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadScene(IndexOf(sceneName), mode);

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (Check(sceneBuildIndex))
            {
                if (Engine.inFrame || loading)
                {
                    pending.Add(new PendingLoad { index = sceneBuildIndex, mode = mode });
                }
                else
                {
                    // Outside a frame, the scene is built before this call returns, whereas Unity
                    // finishes LoadScene only in the next frame.
                    Load(sceneBuildIndex, mode);
                }
            }
        }

        /// <summary>Loaded by the end of the next frame, once allowSceneActivation is true; progress stops at 0.9 till then.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Check(sceneBuildIndex))
            {
                return null;
            }
            var load = new PendingLoad { index = sceneBuildIndex, mode = mode, operation = new AsyncOperation() };
            pending.Add(load);
            return load.operation;
        }

        /// <summary>Run by the frame loop at the end of each frame.</summary>
        internal static void LoadPending()
        {
            foreach (PendingLoad load in pending.ToArray())
            {
                if (load.operation != null && (load.operation.progressValue < 0.9f || !load.operation.allowSceneActivation))
                {
                    // Progress jumps straight to 0.9 on the first pass, whereas Unity's progress
                    // rises as the scene loads.
                    load.operation.progressValue = 0.9f;
                    continue;
                }
                pending.Remove(load);
                Load(load.index, load.mode);
                load.operation?.Complete();
            }
        }

        private static int IndexOf(string sceneName) => scenes.FindIndex(s => s.name == sceneName);

        private static bool Check(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError($"Scene with build index {index} couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            return true;
        }

        private static void Load(int index, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Engine.objects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad && !g.isAsset).ToArray())
                {
                    Engine.DestroyNow(go);
                }
            }
            active = new Scene { name = scenes[index].name };
            loading = true;
            Engine.BeginBuild();
            try
            {
                scenes[index].build();
            }
            finally
            {
                Engine.EndBuild();
                loading = false;
            }
            sceneLoaded?.Invoke(active, mode);
        }
    }
}
