// Stand-in for Unity's Object, Component and Behaviour: names, destruction, copying (Instantiate) and look-ups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string mName = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return mName; } set { mName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        internal Object CloneRaw() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj) Engine.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored here and everything goes to Engine.DestroyNow. Unity
        /// refuses to destroy an asset unless that flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This marks the root of whatever hierarchy holds the object. Unity applies
            // DontDestroyOnLoad only to root objects and warns when it is given a child.
            if (go) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        public static Object Instantiate(Object original, Transform parent)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            foreach (object o in new List<object>(map.Values))
                if (o is Component c && !(c is Transform)) FixFields(c, c.GetType(), map);
            copy.name = src.name + "(Clone)";
            if (parent) copy.transform.Attach(parent);
            else Engine.Roots.Add(copy);
            if (copy.activeInHierarchy && Engine.Building == 0) Engine.Activate(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, true);
            map[src] = go;
            go.activeSelfValue = src.activeSelfValue;
            go.layer = src.layer;
            Transform t = go.transform, st = src.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localScale = st.localScale; t.localEulerAngles = st.localEulerAngles;
            foreach (Component sc in src.components)
            {
                if (sc is Transform || sc.destroyed) continue;
                // MemberwiseClone copies every instance field, private and [NonSerialized] ones
                // included. Unity's Instantiate copies only serialized fields and leaves the rest
                // at their initial values.
                Component c = (Component)sc.CloneRaw();
                c.gameObject = go;
                if (c is MonoBehaviour mb) mb.ResetRuntime();
                go.components.Add(c);
                map[sc] = c;
            }
            foreach (Transform child in st.children)
                if (!child.destroyed) CopyTree(child.gameObject, map).transform.Attach(t);
            return go;
        }

        static void FixFields(object obj, Type type, Dictionary<object, object> map)
        {
            for (; type != null && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type != typeof(object); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)) continue;
                    object v = f.GetValue(obj), nv = Remap(v, map);
                    if (!ReferenceEquals(v, nv)) f.SetValue(obj, nv);
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v is Delegate || v is Object && !map.ContainsKey(v)) return v;
            object m;
            if (map.TryGetValue(v, out m)) return m;
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array a = (Array)((Array)v).Clone();
                map[v] = a;
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
                return a;
            }
            if (v is IList list && t.IsGenericType)
            {
                IList l = (IList)Activator.CreateInstance(t);
                map[v] = l;
                foreach (object e in list) l.Add(Remap(e, map));
                return l;
            }
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false))
            {
                object c = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
                map[v] = c;
                FixFields(c, t, map);
                return c;
            }
            // A class instance that is not [Serializable] comes back as is, and so does a
            // collection other than an array or a generic list, such as a dictionary. The original
            // and the copy then share it. Unity does not serialize such fields, so its copy starts
            // from their initial values.
            return v;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var res = new List<T>();
            foreach (GameObject go in Engine.AllObjects(false))
            {
                if (go is T g) res.Add(g);
                foreach (Component c in go.components)
                    if (c is T tc && !c.destroyed && (!(c is Behaviour b) || b.enabled)) res.Add(tc);
            }
            return res.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject gameObject_;
        public GameObject gameObject { get { return gameObject_; } internal set { gameObject_ = value; } }
        public Transform transform { get { return gameObject_.transform; } }
        public override string name { get { return gameObject_.name; } set { gameObject_.name = value; } }

        public T GetComponent<T>() { return gameObject_.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool mEnabled = true;
        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value) return;
                mEnabled = value;
                if (this is MonoBehaviour mb && gameObject_ != null && mb.awoken && gameObject_.activeInHierarchy)
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
