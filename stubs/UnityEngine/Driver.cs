// Stand-in only (no Unity counterpart): the entry the host and the tests use to step frames and act as the player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Driver
    {
        public const float FrameTime = 1f / 60f;

        /// <summary>Steps n frames; each frame lets other threads (the network) run for a moment of real time.</summary>
        public static void Step(int n = 1)
        {
            for (int i = 0; i < n; i++)
            {
                Engine.Step(FrameTime);
                System.Threading.Thread.Sleep(0);
            }
        }

        /// <summary>Lines that were on screen during the last Idle but are gone from it (passing messages).</summary>
        public static readonly List<string> Passing = new List<string>();

        /// <summary>A clock shown on screen (a countdown "03:59:12"): its ticking is not the screen changing.</summary>
        static readonly System.Text.RegularExpressions.Regex Clock = new System.Text.RegularExpressions.Regex(@"\d+(:\d\d)+");

        /// <summary>Steps frames until the screen has stayed the same (but for its clocks) for two seconds of game time and nothing is pending.</summary>
        public static void Idle(int maxFrames = 30000)
        {
            string last = null;
            int same = 0;
            var seen = new List<string>();
            for (int i = 0; i < maxFrames; i += 4)
            {
                Step(4);
                // still for a while: give the server's answer time to come (about 0.1 s)
                System.Threading.Thread.Sleep(same >= 120 ? 5 : 1);
                string now = Screen();
                string still = Clock.Replace(now, "#");
                if (still != last)
                    foreach (string l in now.Split('\n')) if (l.StartsWith("  ") && !seen.Contains(l)) seen.Add(l);
                same = still == last ? same + 4 : 0;
                last = still;
                if (same >= 200 && (!Engine.HasPendingWork() || same >= 600)) break;
            }
            Passing.Clear();
            foreach (string l in seen) if (!last.Contains(Clock.Replace(l, "#") + "\n") && !l.StartsWith("  [") && !l.StartsWith("  <")) Passing.Add(l.Trim());
        }

        /// <summary>Steps frames until the condition holds; false if it never did.</summary>
        public static bool Until(Func<bool> condition, int maxFrames = 30000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Step();
                if (i % 4 == 0) System.Threading.Thread.Sleep(1);
            }
            return condition();
        }

        /// <summary>Destroys every object, so that a new start begins from an empty scene.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Debug.errors.Clear();
        }

        static IEnumerable<GameObject> Active()
        {
            return Engine.AllSceneObjects().Where(g => g.activeInHierarchy);
        }

        /// <summary>Whether the object has that name, or that path "parent/.../name" with the parents among its ancestors in order (as the screen names them).</summary>
        static bool Named(GameObject g, string path)
        {
            string[] parts = path.Split('/');
            if (g.name != parts[parts.Length - 1]) return false;
            Transform p = g.transform.parent;
            for (int i = parts.Length - 2; 0 <= i; i--)
            {
                while (p != null && p.name.Replace("(Clone)", "") != parts[i]) p = p.parent;
                if (p == null) return false;
                p = p.parent;
            }
            return true;
        }

        /// <summary>
        /// Clicks the last active, interactable object of that name (or path, see Named) that takes clicks (a Button first);
        /// else what a click at that object's place lands on; else the button that a caption of that text labels.
        /// </summary>
        public static bool Click(string name)
        {
            GameObject target = Active().Where(g => Named(g, name) && IsButton(g)).LastOrDefault()
                ?? Active().Where(g => Named(g, name) && g.FindComponent(typeof(IPointerClickHandler)) != null).LastOrDefault();
            if (target == null) target = ButtonAt(Active().Where(g => Named(g, name)).LastOrDefault());
            if (target == null) target = Labelled(name);
            if (target == null) return false;
            ExecuteEvents.Click(target);
            return true;
        }

        /// <summary>What a click at that object's place lands on when it takes no clicks itself: the topmost active button there.</summary>
        static GameObject ButtonAt(GameObject place)
        {
            if (place == null) return null;
            Vector3 at = place.transform.position;
            return Active().Where(g => IsButton(g) && Vector3.Distance(g.transform.position, at) < 0.5f).LastOrDefault();
        }

        /// <summary>
        /// The button a caption labels (the last active Text showing it, as the screen prints it): the nearest of its ancestors
        /// that is a button, or that holds one active button (a list item), or one among its direct children (a caption beside its button).
        /// </summary>
        static GameObject Labelled(string caption)
        {
            Text text = Active().Select(g => g.FindComponent(typeof(Text)) as Text)
                .Where(t => t != null && t.enabled && t.text.Replace("\r", "").Replace("\n", " / ") == caption).LastOrDefault();
            for (Transform a = text == null ? null : text.transform; a != null; a = a.parent)
            {
                if (IsButton(a.gameObject)) return a.gameObject;
                var buttons = Engine.Walk(a.gameObject, false).Where(IsButton).ToList();
                if (buttons.Count == 0) continue;
                if (buttons.Count == 1) return buttons[0];
                var beside = a.children.Select(c => c.gameObject).Where(g => g.activeInHierarchy && IsButton(g)).ToList();
                return beside.Count == 1 ? beside[0] : null;
            }
            return null;
        }
        static bool IsButton(GameObject g) { return g.FindComponent(typeof(Button)) is Button b && b.enabled && b.IsInteractable(); }

        /// <summary>Types into the last active InputField of that name, then ends the edit.</summary>
        public static bool Type(string name, string text)
        {
            GameObject target = Active().Where(g => g.name == name && g.FindComponent(typeof(InputField)) != null).LastOrDefault();
            if (target == null) return false;
            InputField f = (InputField)target.FindComponent(typeof(InputField));
            f.text = text;
            f.onEndEdit.Invoke(f.text);
            return true;
        }

        public static void Key(KeyCode key) { Input.Press(key); }

        /// <summary>Drags the last active object of that name that takes drags by (dx, dy) screen pixels.</summary>
        public static bool Drag(string name, float dx, float dy)
        {
            GameObject target = Active().Where(g => g.name == name && g.FindComponent(typeof(IDragHandler)) != null).LastOrDefault();
            if (target == null) return false;
            ExecuteEvents.Drag(target, new Vector2(dx, dy));
            return true;
        }

        /// <summary>The texts shown in the active window of that name (name: text).</summary>
        public static Dictionary<string, string> Texts(string window)
        {
            var res = new Dictionary<string, string>();
            foreach (GameObject w in Windows().Where(w => w.name.StartsWith(window)))
                foreach (Text t in w.GetComponentsInChildren<Text>())
                    if (t.enabled && !res.ContainsKey(t.name)) res[t.name] = t.text;
            return res;
        }

        /// <summary>The active windows: children of uiParent and GuideCanvas.</summary>
        public static IEnumerable<GameObject> Windows()
        {
            foreach (string tag in new[] { "uiParent", "GuideCanvas" })
            {
                GameObject root = GameObject.FindGameObjectWithTag(tag);
                if (root == null) continue;
                foreach (Transform c in root.transform)
                    if (c.gameObject.activeInHierarchy) yield return c.gameObject;
            }
        }

        /// <summary>The screen as text: each active window with its active texts and buttons.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (GameObject w in Windows())
            {
                sb.Append("== ").Append(w.name.Replace("(Clone)", "")).Append('\n');
                foreach (Text t in w.GetComponentsInChildren<Text>())
                    if (t.enabled && t.text.Length > 0) sb.Append("  ").Append(t.name).Append(": ").Append(t.text.Replace("\n", " / ")).Append('\n');
                foreach (InputField f in w.GetComponentsInChildren<InputField>())
                    if (f.enabled) sb.Append("  <").Append(f.name).Append(": ").Append(f.text).Append(">\n");
                var buttons = w.GetComponentsInChildren<Button>().Where(b => b.enabled).Select(b => "[" + b.name + "]").Distinct();
                string line = string.Join(" ", buttons);
                if (line.Length > 0) sb.Append("  ").Append(line).Append('\n');
            }
            return sb.ToString();
        }
    }
}
