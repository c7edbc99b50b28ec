// Stand-in for what the Unity player does around the game's scripts (Unity is not here): the host
// API that the example program and the tests use to register scenes and assets, run frames and
// give player input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A component that takes a tap as a click (Button, Toggle...).</summary>
    public interface ITappable
    {
        void OnTap();
    }

    public static class EngineHost
    {
        private static double lastFrame;
        private static float fixedTime;
        private static Action inputThisFrame;

        /// <summary>The UI object under the pointer during this frame's tap, if any.</summary>
        internal static GameObject pointerOverUI;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; set; }

        /// <summary>What Application.platform answers.</summary>
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;

        /// <summary>Every live object of the scenes (active or not, assets left out), in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => Engine.objects.Where(g => !g.destroyed && !g.transform.root.gameObject.isAsset).ToList();

        /// <summary>Destroys every object and forgets scenes, resources, time, input and the PlayerPrefs cache.</summary>
        public static void Reset()
        {
            Engine.Clear();
            SceneManager.Clear();
            Resources.Clear();
            PlayerPrefs.Forget();
            Time.Reset();
            Input.Reset();
            EventSystem.current = null;
            QuitRequested = false;
            lastFrame = 0;
            fixedTime = 0f;
            inputThisFrame = null;
            pointerOverUI = null;
        }

        /// <summary>Adds a scene to the build; its index is the registration order.</summary>
        public static void RegisterScene(string name, Action build) => SceneManager.Register(name, build);

        /// <summary>One frame: Start, input, FixedUpdate, Update, coroutines, animators, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            double now = Time.clock.Elapsed.TotalSeconds;
            Time.Advance((float)Math.Min(now - lastFrame, 0.1));
            lastFrame = now;
            Engine.inFrame = true;
            try
            {
                // What was destroyed between frames (in Awake, say) goes before it can Start.
                Engine.FlushDestroys();
                Engine.RunStarts();
                Action input = inputThisFrame;
                inputThisFrame = null;
                Safe(input);
                fixedTime += Time.deltaTime;
                Time.inFixedUpdate = true;
                for (; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
                {
                    Engine.RunUpdates("FixedUpdate");
                }
                Time.inFixedUpdate = false;
                Engine.RunUpdates("Update");
                Engine.RunCoroutines(false);
                Engine.RunAnimators();
                Engine.RunUpdates("LateUpdate");
                Engine.RunCoroutines(true);
                Engine.FlushDestroys();
                SceneManager.LoadPending();
            }
            finally
            {
                Time.inFixedUpdate = false;
                Engine.inFrame = false;
                Input.EndFrame();
                pointerOverUI = null;
            }
        }

        /// <summary>
        /// One frame in which the mouse goes down and up on go. Its pointer handlers get the press,
        /// and the first ITappable (else click handler) on it or above it gets the tap; failing
        /// those, an enabled collider on it gets OnMouseDown, OnMouseUp and OnMouseUpAsButton. A UI
        /// object (one with a RectTransform) is under the pointer for EventSystem during the frame.
        /// Returns whether something took the tap.
        /// </summary>
        public static bool Tap(GameObject go)
        {
            bool handled = false;
            if (go != null && go.activeInHierarchy)
            {
                bool ui = go.transform is RectTransform;
                Camera camera = ui ? null : Camera.main;
                Input.mousePosition = camera != null ? camera.WorldToScreenPoint(go.transform.position) : go.transform.position;
                Input.mouseDown = true;
                Input.mouseUp = true;
                Input.mouseHeld = false;
                pointerOverUI = ui ? go : null;
                inputThisFrame += () => handled = TapHandlers(go) || TapCollider(go);
            }
            Frame();
            return handled;
        }

        private static bool TapHandlers(GameObject go)
        {
            var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            bool handled = false;
            foreach (IPointerDownHandler handler in go.GetComponents<IPointerDownHandler>())
            {
                handled = true;
                Safe(() => handler.OnPointerDown(data));
            }
            foreach (IPointerUpHandler handler in go.GetComponents<IPointerUpHandler>())
            {
                handled = true;
                Safe(() => handler.OnPointerUp(data));
            }
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                ITappable[] tappables = t.GetComponents<ITappable>();
                IPointerClickHandler[] clicks = t.GetComponents<IPointerClickHandler>();
                foreach (ITappable tappable in tappables)
                {
                    Safe(tappable.OnTap);
                }
                foreach (IPointerClickHandler click in tappables.Length == 0 ? clicks : new IPointerClickHandler[0])
                {
                    Safe(() => click.OnPointerClick(data));
                }
                if (tappables.Length + clicks.Length > 0)
                {
                    return true;
                }
            }
            return handled;
        }

        private static bool TapCollider(GameObject go)
        {
            if (!HasCollider(go))
            {
                return false;
            }
            Engine.SendMessage(go, "OnMouseDown", null);
            Engine.SendMessage(go, "OnMouseUp", null);
            Engine.SendMessage(go, "OnMouseUpAsButton", null);
            return true;
        }

        private static bool HasCollider(GameObject go)
        {
            return go.GetComponents<Collider>().Any(c => c.enabled) || go.GetComponents<Collider2D>().Any(c => c.enabled);
        }

        /// <summary>GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.keysDown.Add(key);

        /// <summary>Moves the mouse; pressing or releasing shows in GetMouseButtonDown/Up next frame.</summary>
        public static void SetMouse(Vector3 position, bool down)
        {
            Input.mousePosition = position;
            Input.mouseDown |= down && !Input.mouseHeld;
            Input.mouseUp |= !down && Input.mouseHeld;
            Input.mouseHeld = down;
        }

        /// <summary>The touches that Input reports during the next frame.</summary>
        public static void SetTouches(params Touch[] touches) => Input.touchList = touches ?? new Touch[0];

        /// <summary>
        /// Mouse down at from, moved over a few frames, up at to (real time passes between frames).
        /// A target with an enabled collider gets OnMouseDown, OnMouseDrag, OnMouseUp and
        /// OnMouseUpAsButton, as when the drag starts and ends on it.
        /// </summary>
        public static void Swipe(Vector2 from, Vector2 to, GameObject target = null)
        {
            const int steps = 4;
            bool hit = target != null && target.activeInHierarchy && HasCollider(target);
            for (int i = 0; i <= steps; i++)
            {
                SetMouse(Vector2.Lerp(from, to, (float)i / steps), i < steps);
                string[] messages = i == 0 ? new[] { "OnMouseDown" } : i < steps ? new[] { "OnMouseDrag" } : new[] { "OnMouseUp", "OnMouseUpAsButton" };
                if (hit)
                {
                    inputThisFrame += () =>
                    {
                        foreach (string message in messages)
                        {
                            Engine.SendMessage(target, message, null);
                        }
                    };
                }
                Frame();
                Thread.Sleep(16);
            }
        }

        /// <summary>Sends OnApplicationPause(paused) to every active object; pausing saves PlayerPrefs.</summary>
        public static void Pause(bool paused)
        {
            Engine.Broadcast("OnApplicationPause", paused);
            if (paused)
            {
                PlayerPrefs.Save();
            }
        }

        /// <summary>Sends OnApplicationQuit to every active object and saves PlayerPrefs.</summary>
        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go && !go.isAsset)
            {
                MakePrefab(go);
            }
            Resources.Register(path, () => asset);
        }

        /// <summary>
        /// Makes go an asset: out of every scene, never ticked, kept across scene loads; Instantiate
        /// gives a live copy. Make prefabs while building (a scene builder or RegisterResource) so
        /// that their own Awake never runs.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            go.transform.SetParent(null, true);
            go.isAsset = true;
            go.dontDestroyOnLoad = true;
            Engine.Refresh(go);
        }

        private static void Safe(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                Engine.Report(e);
            }
        }
    }
}
