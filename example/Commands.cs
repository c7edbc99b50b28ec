using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The player's typed input, one command a line. Objects are named as in the scene: an exact
    /// name, a path ending ("Store/Close"), or else the first whose name contains the word.
    /// </summary>
    public static class Commands
    {
        public const string Help =
            "tap <name>            tap a button, toggle or object in the room\n" +
            "set <name> <value>    move a slider\n" +
            "type <name> <text>    type into an input field (then submits it)\n" +
            "key <key>             press a key (escape, return, ...)\n" +
            "swipe <up|down|left|right> [object]   swipe across the screen (dragging the object)\n" +
            "pinch <in|out>        two-finger pinch\n" +
            "wait <seconds>        let the game run\n" +
            "pause | resume        send the app to the background and back\n" +
            "show <name>           an object's text and state\n" +
            "texts                 every text on screen\n" +
            "list                  what can be tapped\n" +
            "scene <name>          load a scene (e.g. ManagersTest)\n" +
            "watch on|off          print texts as they change (on)\n" +
            "quit";

        public static bool Quitted { get; private set; }

        static bool watching = true;
        static float sceneLoadedAt;
        static readonly Dictionary<TMP_Text, (string text, float since, bool shown)> seen = new Dictionary<TMP_Text, (string, float, bool)>();

        public static string Run(string line)
        {
            string output;
            try
            {
                output = Execute(line.Trim());
            }
            catch (Exception e)
            {
                output = "error: " + e.GetType().Name + ": " + e.Message;
            }
            if (!string.IsNullOrEmpty(output))
            {
                Console.WriteLine(output);
            }
            return output;
        }

        static string Execute(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return "";
            }
            string verb = parts[0].ToLowerInvariant();
            string rest = parts.Length > 1 ? parts[1].Trim() : "";
            switch (verb)
            {
                case "tap":
                    return Tap(rest);
                case "set":
                    return SetSlider(rest);
                case "type":
                    return TypeText(rest);
                case "key":
                    return Key(rest);
                case "swipe":
                    return Swipe(rest);
                case "pinch":
                    return Pinch(rest);
                case "wait":
                    Wait(float.Parse(rest.Length > 0 ? rest : "1", CultureInfo.InvariantCulture));
                    return "";
                case "pause":
                    EngineHost.Pause(true);
                    return "app paused";
                case "resume":
                    EngineHost.Pause(false);
                    return "app resumed";
                case "show":
                    return Show(rest);
                case "texts":
                    return Texts();
                case "list":
                    return List();
                case "scene":
                    SceneManager.LoadScene(rest);
                    return "";
                case "watch":
                    watching = rest != "off";
                    return "watch " + (watching ? "on" : "off");
                case "quit":
                case "exit":
                    Quitted = true;
                    EngineHost.Quit();
                    EngineHost.QuitRequested = true;
                    return "bye";
                case "help":
                    return Help;
                default:
                    return "unknown command '" + verb + "' (type help)";
            }
        }

        /// <summary>One frame of the game, then a look at the screen, then a short sleep (about 60 a second).</summary>
        public static void Frame()
        {
            EngineHost.Frame();
            Watch();
            System.Threading.Thread.Sleep(16);
        }

        /// <summary>Lets the game run for this much real time.</summary>
        public static void Wait(float seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            do
            {
                Frame();
            }
            while (DateTime.UtcNow < end && !EngineHost.QuitRequested);
        }

        static string Tap(string name)
        {
            GameObject go = Find(name, IsTappable);
            if (go == null)
            {
                return "nothing named '" + name + "' on screen";
            }
            return EngineHost.Tap(go) ? "tapped " + go.name : "tapped " + go.name + ": nothing took the tap";
        }

        static string SetSlider(string args)
        {
            int split = args.LastIndexOf(' ');
            if (split < 0)
            {
                return "usage: set <name> <value>";
            }
            GameObject go = Find(args.Substring(0, split), g => g.GetComponent<Slider>() != null);
            Slider slider = go != null ? go.GetComponent<Slider>() : null;
            if (slider == null)
            {
                return "no slider named '" + args.Substring(0, split) + "'";
            }
            slider.value = float.Parse(args.Substring(split + 1), CultureInfo.InvariantCulture);
            // The finger leaves the slider.
            PointerEventData data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            foreach (IPointerUpHandler handler in go.GetComponents<IPointerUpHandler>())
            {
                handler.OnPointerUp(data);
            }
            return go.name + " = " + slider.value.ToString(CultureInfo.InvariantCulture);
        }

        static string TypeText(string args)
        {
            string[] parts = args.Split(new[] { ' ' }, 2);
            GameObject go = Find(parts[0], g => g.GetComponent<TMP_InputField>() != null);
            if (go == null)
            {
                return "no input field named '" + parts[0] + "'";
            }
            string text = parts.Length > 1 ? parts[1] : "";
            TMP_InputField tmp = go.GetComponent<TMP_InputField>();
            tmp.text = text;
            tmp.onEndEdit.Invoke(text);
            return go.name + ": " + text;
        }

        static string Key(string name)
        {
            KeyCode key;
            if (!Enum.TryParse(name, true, out key))
            {
                return "unknown key '" + name + "'";
            }
            EngineHost.PressKey(key);
            return "";
        }

        static string Swipe(string args)
        {
            string[] parts = args.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string direction = parts.Length > 0 ? parts[0] : "";
            GameObject target = parts.Length > 1 ? Find(parts[1], g => Kind(g) == "object") : null;
            Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Vector2 delta;
            switch (direction.ToLowerInvariant())
            {
                case "up": delta = new Vector2(0, Screen.height / 4f); break;
                case "down": delta = new Vector2(0, -Screen.height / 4f); break;
                case "left": delta = new Vector2(-Screen.width / 4f, 0); break;
                case "right": delta = new Vector2(Screen.width / 4f, 0); break;
                default: return "usage: swipe <up|down|left|right> [object]";
            }
            EngineHost.Swipe(center - delta, center + delta, target);
            return "";
        }

        static string Pinch(string direction)
        {
            bool outward = direction.ToLowerInvariant() == "out";
            Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);
            float step = outward ? 20f : -20f;
            float gap = outward ? 50f : 250f;
            for (int i = 0; i < 5; i++)
            {
                Vector2 offset = new Vector2(gap + step * (i + 1), 0);
                Vector2 move = new Vector2(step, 0);
                EngineHost.SetTouches(
                    new Touch { fingerId = 0, position = center - offset, deltaPosition = -move, phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved },
                    new Touch { fingerId = 1, position = center + offset, deltaPosition = move, phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved });
                EngineHost.Frame();
            }
            EngineHost.SetTouches();
            return "";
        }

        static string Show(string name)
        {
            GameObject go = Find(name, g => true)
                ?? EngineHost.Objects.FirstOrDefault(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase));
            if (go == null)
            {
                return "nothing named '" + name + "'";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(Path(go)).Append(go.activeInHierarchy ? "" : " (hidden)").Append(State(go)).AppendLine();
            foreach (Transform t in Descendants(go.transform).Skip(1))
            {
                string state = State(t.gameObject);
                if (state.Length > 0 && t.gameObject.activeInHierarchy)
                {
                    sb.Append("  ").Append(t.name).Append(state).AppendLine();
                }
            }
            return sb.ToString().TrimEnd();
        }

        static string State(GameObject go)
        {
            StringBuilder sb = new StringBuilder();
            TMP_Text tmp = go.GetComponent<TMP_Text>();
            if (tmp != null)
            {
                sb.Append(": \"").Append(tmp.text).Append('"');
            }
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                sb.Append(": \"").Append(text.text).Append('"');
            }
            TMP_InputField input = go.GetComponent<TMP_InputField>();
            if (input != null)
            {
                sb.Append(" input \"").Append(input.text).Append('"');
            }
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null)
            {
                sb.Append(toggle.isOn ? " [on]" : " [off]");
            }
            Slider slider = go.GetComponent<Slider>();
            if (slider != null)
            {
                sb.Append(" = ").Append(slider.value.ToString("0.##", CultureInfo.InvariantCulture));
            }
            Camera camera = go.GetComponent<Camera>();
            if (camera != null)
            {
                Vector3 p = camera.transform.position;
                sb.Append(string.Format(CultureInfo.InvariantCulture, " size {0:0.##} at ({1:0.##}, {2:0.##})", camera.orthographicSize, p.x, p.y));
            }
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.sprite != null)
            {
                sb.Append(" sprite ").Append(sprite.sprite.name);
            }
            Animator animator = go.GetComponent<Animator>();
            if (animator != null && !animator.enabled)
            {
                sb.Append(" (animation off)");
            }
            Button button = go.GetComponent<Button>();
            if (button != null && !button.interactable)
            {
                sb.Append(" (disabled)");
            }
            return sb.ToString();
        }

        static string Texts()
        {
            StringBuilder sb = new StringBuilder();
            foreach (TMP_Text label in UnityEngine.Object.FindObjectsOfType<TMP_Text>())
            {
                if (!string.IsNullOrEmpty(label.text))
                {
                    sb.Append(Path(label.gameObject)).Append(": \"").Append(label.text).AppendLine("\"");
                }
            }
            return sb.ToString().TrimEnd();
        }

        static string List()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("scene ").Append(SceneManager.GetActiveScene().name).AppendLine(":");
            Dictionary<string, int> names = new Dictionary<string, int>();
            foreach (GameObject go in ActiveObjects())
            {
                string kind = Kind(go);
                if (kind != null)
                {
                    names[go.name] = names.TryGetValue(go.name, out int count) ? count + 1 : 1;
                    string name = names[go.name] > 1 ? go.name + "#" + names[go.name] : go.name;
                    sb.Append("  ").Append(name).Append("  [").Append(kind).Append("]  ").AppendLine(Path(go));
                }
            }
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Prints a text on screen once it has changed and then held still for a moment, or left
        /// the screen first, so the player sees new lines, counts and messages without the frames
        /// in between. The texts a scene starts with are its look and are not printed; texts that
        /// come on screen later are.
        /// </summary>
        public static void Watch()
        {
            if (!watching)
            {
                return;
            }
            float now = Time.realtimeSinceStartup;
            HashSet<TMP_Text> live = new HashSet<TMP_Text>();
            foreach (TMP_Text label in UnityEngine.Object.FindObjectsOfType<TMP_Text>())
            {
                live.Add(label);
                string text = label.text ?? "";
                if (!seen.TryGetValue(label, out var entry))
                {
                    seen[label] = (text, now, now - sceneLoadedAt < 0.5f);
                }
                else if (entry.text != text)
                {
                    seen[label] = (text, now, false);
                }
                else if (!entry.shown && now - entry.since > 1.2f)
                {
                    seen[label] = (text, entry.since, true);
                    Report(label, text);
                }
            }
            foreach (TMP_Text gone in seen.Keys.Where(k => !live.Contains(k)).ToList())
            {
                if (!seen[gone].shown && gone != null)
                {
                    Report(gone, seen[gone].text);
                }
                seen.Remove(gone);
            }
        }

        /// <summary>
        /// Prints the texts that came on screen and have not been printed yet, as the player reads
        /// the screen before acting.
        /// </summary>
        public static void Flush()
        {
            if (!watching)
            {
                return;
            }
            float now = Time.realtimeSinceStartup;
            foreach (TMP_Text label in UnityEngine.Object.FindObjectsOfType<TMP_Text>())
            {
                if (seen.TryGetValue(label, out var entry) && !entry.shown && now - entry.since > 0.2f)
                {
                    seen[label] = (entry.text, entry.since, true);
                    Report(label, entry.text);
                }
            }
        }

        /// <summary>Called as a scene loads: what the next look finds on screen is the scene's start.</summary>
        public static void SceneLoaded()
        {
            sceneLoadedAt = Time.realtimeSinceStartup;
        }

        static void Report(TMP_Text label, string text)
        {
            if (text.Trim().Length > 0)
            {
                Console.WriteLine("[screen] " + Path(label.gameObject) + ": \"" + text + "\"");
            }
        }

        static string Kind(GameObject go)
        {
            if (go.GetComponent<Button>() is Button b && b.enabled)
            {
                return b.IsInteractable() ? "button" : "button, disabled";
            }
            if (go.GetComponent<Toggle>() is Toggle t && t.enabled)
            {
                return t.isOn ? "toggle on" : "toggle off";
            }
            if (go.GetComponent<Slider>() != null)
            {
                return "slider";
            }
            if (go.GetComponent<TMP_InputField>() != null)
            {
                return "input";
            }
            if ((go.GetComponent<Collider2D>() is Collider2D c2 && c2.enabled) || (go.GetComponent<Collider>() is Collider c && c.enabled))
            {
                return "object";
            }
            return null;
        }

        static bool IsTappable(GameObject go)
        {
            string kind = Kind(go);
            return kind != null && kind != "slider" && kind != "input";
        }

        /// <summary>
        /// Exact name or path ending first, then a name that contains the word, usable ones (a
        /// wanted kind, interactable) first; then an object whose label reads the words. "name#2"
        /// takes the second of them.
        /// </summary>
        public static GameObject Find(string name, Func<GameObject, bool> wanted)
        {
            int index = -1;
            int hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int n) && n > 0)
            {
                index = n - 1;
                name = name.Substring(0, hash);
            }
            List<GameObject> all = ActiveObjects();
            Func<GameObject, bool> exact = g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase)
                || Path(g).EndsWith("/" + name, StringComparison.OrdinalIgnoreCase);
            Func<GameObject, bool> contains = g => g.name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0;
            Func<GameObject, bool> usable = g => wanted(g) && (index >= 0 || !(g.GetComponent<Selectable>() is Selectable s && !s.IsInteractable()));
            Func<GameObject, bool> labelled = g => g.GetComponent<TMP_Text>() is TMP_Text t && string.Equals(t.text.Trim(), name, StringComparison.OrdinalIgnoreCase);
            return all.Where(g => exact(g) && usable(g))
                .Concat(all.Where(g => exact(g) && wanted(g)))
                .Concat(all.Where(g => contains(g) && usable(g)))
                .Concat(all.Where(g => contains(g) && wanted(g)))
                .Concat(all.Where(labelled).Select(g => Above(g, wanted)).Where(g => g != null))
                .Concat(all.Where(exact))
                .Concat(all.Where(contains))
                .Distinct()
                .Skip(Math.Max(index, 0))
                .FirstOrDefault();
        }

        /// <summary>The object or its nearest parent that is wanted.</summary>
        static GameObject Above(GameObject go, Func<GameObject, bool> wanted)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (wanted(t.gameObject))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        static List<GameObject> ActiveObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in SceneRoots())
            {
                foreach (Transform t in Descendants(root.transform))
                {
                    if (t.gameObject.activeInHierarchy)
                    {
                        list.Add(t.gameObject);
                    }
                }
            }
            return list;
        }

        static IEnumerable<GameObject> SceneRoots()
        {
            return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.root).Distinct().Select(r => r.gameObject);
        }

        static IEnumerable<Transform> Descendants(Transform t)
        {
            yield return t;
            foreach (Transform child in t)
            {
                foreach (Transform d in Descendants(child))
                {
                    yield return d;
                }
            }
        }

        public static string Path(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            return path;
        }
    }
}
