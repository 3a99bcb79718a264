// Stand-in for the Unity engine's inner loop: the loaded objects, messages by name, the frame, destruction and scene loads.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static int Building;
        internal static int AssetMode;
        internal static string ActiveScene = string.Empty;
        internal static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();

        static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, KeyValuePair<LoadSceneMode, AsyncOperation>>> sLoads = new List<KeyValuePair<string, KeyValuePair<LoadSceneMode, AsyncOperation>>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> sMethods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        #region messages
        static MethodInfo FindMethod(Type type, string name)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            MethodInfo m;
            if (sMethods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            sMethods[key] = m;
            return m;
        }

        /// <summary>Calls the method of that name on the behaviour, as Unity's messages do; an exception is printed, not thrown.</summary>
        internal static void Send(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Player.Error(e.InnerException); }
        }
        #endregion

        #region lifecycle
        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        /// <summary>Awakes (and enables) every behaviour of an object tree that has just become active.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (!mb.awoken) Wake(mb);
                    else if (mb.enabled) Send(mb, "OnEnable");
                }
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                {
                    mb.StopAllCoroutines();
                    if (mb.enabled) Send(mb, "OnDisable");
                }
            foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }

        /// <summary>Every object of the loaded scenes, depth first in hierarchy order.</summary>
        internal static List<GameObject> AllObjects(bool includeAssets)
        {
            // The includeAssets argument is ignored, so only objects under the scene roots are
            // returned, and a destroyed object is skipped together with its children.
            var res = new List<GameObject>();
            foreach (GameObject root in Roots.ToArray()) Walk(root, res);
            return res;
        }

        static void Walk(GameObject go, List<GameObject> res)
        {
            if (go.destroyed) return;
            res.Add(go);
            foreach (Transform c in go.transform.children) Walk(c.gameObject, res);
        }

        internal static bool PathMatches(GameObject go, string path)
        {
            string[] parts = path.TrimStart('/').Split('/');
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.gameObject.name != parts[i]) return false;
            return !path.StartsWith("/") || t == null;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var res = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects(false))
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) res.Add(mb);
            return res;
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>One frame: Start, Update, invokes, coroutines, LateUpdate, then destruction and scene loads.</summary>
        internal static void Frame(float dt)
        {
            Time.Advance(dt);
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour mb in all)
                if (Runs(mb) && !mb.started) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in all)
                if (Runs(mb) && mb.started) Send(mb, "Update");
            foreach (MonoBehaviour mb in all)
                if (!mb.destroyed) mb.TickInvokes();
            foreach (MonoBehaviour mb in all)
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) mb.TickCoroutines();
            foreach (MonoBehaviour mb in all)
                if (Runs(mb) && mb.started) Send(mb, "LateUpdate");
            EndOfFrame();
            KeysUp.Clear();
        }

        internal static void EndOfFrame()
        {
            foreach (var d in sDestroys.ToArray())
                if (d.Value <= Time.time + 0.0001f) { sDestroys.Remove(d); DestroyNow(d.Key); }
            while (sLoads.Count > 0)
            {
                var l = sLoads[0];
                sLoads.RemoveAt(0);
                Load(l.Key, l.Value.Key, l.Value.Value);
            }
        }
        #endregion

        #region destruction
        internal static void QueueDestroy(Object obj, float t) { sDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                if (go.transform.mParent != null) go.transform.mParent.children.Remove(go.transform);
                else Roots.Remove(go);
            }
            else if (obj is Component comp)
            {
                DestroyComponent(comp);
                comp.gameObject.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                mb.StopAllCoroutines();
                mb.CancelInvoke();
                c.destroyed = true;
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            c.destroyed = true;
        }
        #endregion

        #region scenes
        internal static void QueueLoad(string name, LoadSceneMode mode, AsyncOperation op)
        {
            sLoads.Add(new KeyValuePair<string, KeyValuePair<LoadSceneMode, AsyncOperation>>(name, new KeyValuePair<LoadSceneMode, AsyncOperation>(mode, op)));
        }

        static void Load(string name, LoadSceneMode mode, AsyncOperation op)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject root in Roots.ToArray())
                    if (!root.keep) DestroyNow(root);
                ActiveScene = name;
            }
            int first = Roots.Count;
            Player.Print("[scene] " + name);
            Building++;
            try { SceneLibrary.BuildScene(name); }
            finally { Building--; }
            foreach (GameObject root in Roots.GetRange(first, Roots.Count - first)) Activate(root);
            // The whole scene is built in one step during the end-of-frame pass that runs the
            // queued load, and isDone turns true right after, with no loading in between, unlike
            // Unity's asynchronous loads, which finish over later frames.
            if (op != null) op.isDone = true;
        }

        internal static GameObject BuildAsset(string path)
        {
            AssetMode++;
            try { return SceneLibrary.BuildPrefab(path); }
            finally { AssetMode--; }
        }

        internal static void Clear()
        {
            Roots.Clear();
            sDestroys.Clear();
            sLoads.Clear();
            KeysUp.Clear();
            ActiveScene = string.Empty;
        }
        #endregion
    }
}
