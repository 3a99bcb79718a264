// Stand-in for the Unity player (the host): its Main loads the first scene and runs frames on commands read from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// Wait and Back step the game in frames of exactly this length. The Unity player's frame
        /// time varies from frame to frame.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public const string FirstScene = "Splash";

        /// <summary>Every line printed since the last Reset: scenes, Debug.Log, the stand-ins' lines.</summary>
        public static readonly List<string> Output = new List<string>();
        /// <summary>Exceptions thrown by the game's code (printed, as Unity's console would show them).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool Echo = true;

        public static void Print(string line)
        {
            Output.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        internal static void Error(Exception e)
        {
            Errors.Add(e);
            Print("[exception] " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? string.Empty).Split('\n')[0].Trim());
        }

        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            PlayerPrefs.Load("playerprefs.txt");
            LoadScene(FirstScene);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(new[] { ' ' }, 2);
                string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
                switch (parts[0])
                {
                    case "": break;
                    case "quit": return 0;
                    case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                    case "tap": Console.WriteLine("[tap] " + arg + (Tap(arg) is string why ? " refused: " + why : string.Empty)); break;
                    case "back": Back(); break;
                    case "pause": Pause(); break;
                    case "resume": Resume(); break;
                    case "look": Console.Write(Look()); break;
                    case "load": LoadScene(arg); break;
                    case "menu": if (!Menu()) Console.WriteLine("[menu] refused: no page (PBaseScene) is loaded"); break;
                    case "reward": Reward(int.Parse(arg, CultureInfo.InvariantCulture)); break;
                    case "store": Store(); break;
                    default: Console.WriteLine("unknown command: " + parts[0] + " (wait S, tap NAME, back, pause, resume, look, load NAME, menu, reward N, store, quit)"); break;
                }
            }
            return 0;
        }

        #region the calls tests make
        /// <summary>A fresh start, as a new run of the game: no objects, empty PlayerPrefs, every static field back to its first value.</summary>
        public static void Reset()
        {
            Engine.Clear();
            foreach (var s in sStatics) s.Restore();
            Output.Clear();
            Errors.Clear();
        }

        /// <summary>Loads a scene (single mode) at once, as the player does at its start.</summary>
        public static void LoadScene(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
            Engine.EndOfFrame();
        }

        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Engine.Frame(FrameTime);
        }

        /// <summary>The Android back key (Escape) held up for one frame.</summary>
        public static void Back()
        {
            Engine.KeysUp.Add(KeyCode.Escape);
            Engine.Frame(FrameTime);
        }

        public static void Pause() { SendAll("OnApplicationPause", true); }
        public static void Resume() { SendAll("OnApplicationPause", false); }

        static void SendAll(string message, object arg)
        {
            foreach (GameObject go in Engine.AllObjects(false))
                if (go.activeInHierarchy) go.SendMessage(message, arg);
        }

        #region what the larger program's mini-game pages do
        /// <summary>Puts on the page's game menu, as a mini-game page calls AutoInitGameMenu; false with no page.</summary>
        public static bool Menu()
        {
            PBaseScene page = Object.FindObjectOfType<PBaseScene>();
            if (page == null) return false;
            page.AutoInitGameMenu();
            Engine.EndOfFrame();
            return true;
        }

        /// <summary>The doubled-reward pop-up, as PBaseScene.OnPopRewardDoubleDialog opens it for a mini-game.</summary>
        public static void Reward(int coins)
        {
            RewardDoubleDialog.ShowRewardDoubleDialog(coins);
            Engine.EndOfFrame();
        }

        /// <summary>The store pop-up (prefab UI/Store) under UI Root/Screen_Center, named Store.</summary>
        public static void Store()
        {
            WJUtils.InstantiatePrefab("UI/Store", GameObject.Find("UI Root/Screen_Center")).name = "Store";
            Engine.EndOfFrame();
        }
        #endregion

        /// <summary>An object by name or path ending, the active one first.</summary>
        public static GameObject Find(string name)
        {
            GameObject inactive = null;
            foreach (GameObject go in Engine.AllObjects(false))
                if (Engine.PathMatches(go, name))
                {
                    if (go.activeInHierarchy) return go;
                    if (inactive == null) inactive = go;
                }
            return inactive;
        }

        /// <summary>Touches an object as NGUI would; returns null, or why the touch was refused.</summary>
        public static string Tap(string name)
        {
            GameObject go = Find(name);
            if (go == null) return "no object " + name;
            if (!go.activeInHierarchy) return name + " is not active";
            Collider col = go.GetComponent<Collider>();
            if (col == null || !col.enabled) return name + " has no enabled collider";
            GameObject mask = Blocker(go);
            if (mask != null) return name + " is under " + mask.name;
            go.SendMessage("OnPress", true);
            go.SendMessage("OnPress", false);
            go.SendMessage("OnClick");
            Engine.EndOfFrame();
            return null;
        }

        /// <summary>An active full-screen collider in a panel of greater depth than the object's own.</summary>
        static GameObject Blocker(GameObject target)
        {
            int depth = PanelDepth(target);
            foreach (GameObject go in Engine.AllObjects(false))
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !go.activeInHierarchy || go == target) continue;
                Vector3 s = go.transform.lossyScale;
                if (Math.Abs(box.size.x * s.x) < 1366 || Math.Abs(box.size.y * s.y) < 768) continue;
                if (PanelDepth(go) > depth) return go;
            }
            return null;
        }

        static int PanelDepth(GameObject go)
        {
            UIPanel panel = go.GetComponentInParent<UIPanel>();
            return panel != null ? panel.depth : int.MinValue;
        }

        /// <summary>The loaded scenes' active objects, one a line, indented by depth, with each label's text.</summary>
        public static string Look()
        {
            var sb = new StringBuilder();
            foreach (GameObject root in Engine.Roots.ToArray()) Look(root, 0, sb);
            return sb.ToString();
        }

        static void Look(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(go.name);
            UILabel label = go.GetComponent<UILabel>();
            if (label != null) sb.Append(" \"").Append(label.text).Append('"');
            sb.Append('\n');
            foreach (Transform c in go.transform.children.ToArray()) Look(c.gameObject, depth + 1, sb);
        }
        #endregion

        #region a new run: static fields back to their first values (as Unity's domain reload does)
        class StaticField
        {
            public FieldInfo field;
            public object value;
            public object[] items;

            /// <summary>
            /// The snapshot object itself is put back, and only dictionaries, lists and generic
            /// collections with a Clear method are refilled. Any other object changed since the
            /// snapshot stays changed. Unity's domain reload reruns the static initializers and
            /// builds new objects.
            /// </summary>
            public void Restore()
            {
                if (!field.IsInitOnly) field.SetValue(null, value);
                if (items == null) return;
                if (value is IDictionary d) { d.Clear(); foreach (DictionaryEntry e in items) d[e.Key] = e.Value; }
                else if (value is IList l) { l.Clear(); foreach (object o in items) l.Add(o); }
                else
                {
                    value.GetType().GetMethod("Clear").Invoke(value, null);
                    MethodInfo add = value.GetType().GetMethod("Add");
                    foreach (object o in items) add.Invoke(value, new[] { o });
                }
            }
        }

        static readonly List<StaticField> sStatics = Snapshot();

        static List<StaticField> Snapshot()
        {
            var res = new List<StaticField>();
            var types = new HashSet<Type>();
            foreach (Type t in typeof(Player).Assembly.GetTypes())
                for (Type b = t; b != null && b.Assembly == typeof(Player).Assembly; b = b.BaseType)
                    if (!b.ContainsGenericParameters) types.Add(b);
            foreach (Type t in types)
            {
                if (t == typeof(Player) || t.IsDefined(typeof(CompilerGeneratedAttribute), false)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral) continue;
                    var s = new StaticField { field = f, value = f.GetValue(null) };
                    if (s.value is IDictionary d)
                    {
                        var items = new List<object>();
                        foreach (DictionaryEntry e in d) items.Add(e);
                        s.items = items.ToArray();
                    }
                    else if (s.value is IList c && !(s.value is Array))
                    {
                        var items = new List<object>();
                        foreach (object o in c) items.Add(o);
                        s.items = items.ToArray();
                    }
                    else if (s.value != null && s.value.GetType().IsGenericType && s.value.GetType().GetMethod("Clear") != null && s.value is IEnumerable en)
                    {
                        var items = new List<object>();
                        foreach (object o in en) items.Add(o);
                        s.items = items.ToArray();
                    }
                    res.Add(s);
                }
            }
            return res;
        }
        #endregion
    }
}
