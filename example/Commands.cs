using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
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
            "swipe <up|down|left|right>   swipe across the screen\n" +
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
        static readonly Dictionary<TMP_Text, (string text, float since, bool shown)> seen = new Dictionary<TMP_Text, (string, float, bool)>();
        static float lastWatch;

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
                    float seconds = float.Parse(rest.Length > 0 ? rest : "1", CultureInfo.InvariantCulture);
                    EngineHost.Wait(seconds);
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

        static string Tap(string name)
        {
            GameObject go = Find(name, IsTappable);
            if (go == null)
            {
                return "nothing named '" + name + "' on screen";
            }
            EngineHost.Tap(go);
            return "tapped " + go.name;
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
            return go.name + " = " + slider.value.ToString(CultureInfo.InvariantCulture);
        }

        static string TypeText(string args)
        {
            string[] parts = args.Split(new[] { ' ' }, 2);
            GameObject go = Find(parts[0], g => g.GetComponent<TMP_InputField>() != null || g.GetComponent<InputField>() != null);
            if (go == null)
            {
                return "no input field named '" + parts[0] + "'";
            }
            string text = parts.Length > 1 ? parts[1] : "";
            TMP_InputField tmp = go.GetComponent<TMP_InputField>();
            if (tmp != null)
            {
                tmp.text = text;
                tmp.onEndEdit.Invoke(text);
            }
            else
            {
                InputField field = go.GetComponent<InputField>();
                field.text = text;
                field.onEndEdit.Invoke(text);
            }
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

        static string Swipe(string direction)
        {
            Vector2 center = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Vector2 delta;
            switch (direction.ToLowerInvariant())
            {
                case "up": delta = new Vector2(0, Screen.height / 4f); break;
                case "down": delta = new Vector2(0, -Screen.height / 4f); break;
                case "left": delta = new Vector2(-Screen.width / 4f, 0); break;
                case "right": delta = new Vector2(Screen.width / 4f, 0); break;
                default: return "usage: swipe <up|down|left|right>";
            }
            EngineHost.Swipe(center - delta, center + delta);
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
            GameObject go = Find(name, g => true);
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
            foreach (GameObject go in ActiveObjects())
            {
                string kind = Kind(go);
                if (kind != null)
                {
                    sb.Append("  ").Append(go.name).Append("  [").Append(kind).Append("]  ").AppendLine(Path(go));
                }
            }
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Prints a text on screen once it has changed and then held still for a moment, so the
        /// player sees new lines, counts and messages without the frames in between.
        /// </summary>
        public static void Watch()
        {
            if (!watching || Time.realtimeSinceStartup - lastWatch < 0.25f)
            {
                return;
            }
            lastWatch = Time.realtimeSinceStartup;
            float now = Time.realtimeSinceStartup;
            HashSet<TMP_Text> live = new HashSet<TMP_Text>();
            foreach (TMP_Text label in UnityEngine.Object.FindObjectsOfType<TMP_Text>())
            {
                live.Add(label);
                string text = label.text ?? "";
                if (!seen.TryGetValue(label, out var entry))
                {
                    seen[label] = (text, now - 10f, false);
                    continue;
                }
                if (entry.text != text)
                {
                    seen[label] = (text, now, false);
                }
                else if (!entry.shown && now - entry.since > 1.2f && text.Length > 0)
                {
                    seen[label] = (text, entry.since, true);
                    Console.WriteLine("[screen] " + Path(label.gameObject) + ": \"" + text + "\"");
                }
            }
            foreach (TMP_Text gone in seen.Keys.Where(k => !live.Contains(k)).ToList())
            {
                seen.Remove(gone);
            }
        }

        static string Kind(GameObject go)
        {
            if (go.GetComponent<Button>() is Button b && b.enabled)
            {
                return b.interactable ? "button" : "button, disabled";
            }
            if (go.GetComponent<Toggle>() is Toggle t && t.enabled)
            {
                return t.isOn ? "toggle on" : "toggle off";
            }
            if (go.GetComponent<Slider>() != null)
            {
                return "slider";
            }
            if (go.GetComponent<TMP_InputField>() != null || go.GetComponent<InputField>() != null)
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
        /// Exact name or path ending first, tappable ones before the rest; then the first name that
        /// contains the word.
        /// </summary>
        public static GameObject Find(string name, Func<GameObject, bool> wanted)
        {
            List<GameObject> all = ActiveObjects();
            Func<GameObject, bool> exact = g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase)
                || Path(g).EndsWith("/" + name, StringComparison.OrdinalIgnoreCase);
            Func<GameObject, bool> contains = g => g.name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0;
            return all.FirstOrDefault(g => exact(g) && wanted(g))
                ?? all.FirstOrDefault(g => contains(g) && wanted(g))
                ?? all.FirstOrDefault(exact)
                ?? all.FirstOrDefault(contains);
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
