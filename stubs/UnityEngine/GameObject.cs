// Stand-in for Unity's GameObject: a named node with components, active state, look-ups and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isAsset;
        internal bool keep;
        readonly Transform mTransform;

        /// <summary>
        /// A plain field with no range check; Unity's layer setter rejects values outside 0 to 31.
        /// </summary>
        public int layer;
        public Transform transform { get { return mTransform; } }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            if (!isAsset) Engine.Roots.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool raw)
        {
            this.name = name;
            isAsset = Engine.AssetMode > 0;
            mTransform = new Transform();
            mTransform.gameObject = this;
            this.components.Add(mTransform);
        }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform p = mTransform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        internal bool InScene { get { return !destroyed && !mTransform.root.gameObject.isAsset; } }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue || destroyed) return;
            bool was = activeInHierarchy;
            if (!value && was && InScene) Engine.Deactivate(this);
            activeSelfValue = value;
            if (value && activeInHierarchy && InScene && Engine.Building == 0) Engine.Activate(this);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && Engine.Building == 0 && InScene && activeInHierarchy) Engine.Wake(mb);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var res = new List<T>();
            foreach (Component c in components) if (c is T t && !c.destroyed) res.Add(t);
            return res.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var res = new List<T>();
            Collect(this, includeInactive, res);
            return res.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> res)
        {
            if (go.destroyed || (!includeInactive && !go.activeSelfValue)) return;
            foreach (Component c in go.components) if (c is T t && !c.destroyed) res.Add(t);
            foreach (Transform child in go.mTransform.children) Collect(child.gameObject, includeInactive, res);
        }

        /// <summary>
        /// This walks this object and then each parent, inactive ones included. Unity's
        /// GetComponentInParent&lt;T&gt;() with no argument returns only components on active
        /// objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = mTransform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Engine.Send(mb, methodName, value);
        }

        /// <summary>An active object by name, or by a path such as "UI Root/Screen_Center" matched from its end;
        /// as in Unity, only a path's first object must be active, the rest is walked as Transform.Find does.</summary>
        public static GameObject Find(string name)
        {
            int up = name.Trim('/').Split('/').Length - 1;
            foreach (GameObject go in Engine.AllObjects(false))
            {
                if (!Engine.PathMatches(go, name)) continue;
                Transform first = go.transform;
                for (int i = 0; i < up; i++) first = first.parent;
                if (first.gameObject.activeInHierarchy) return go;
            }
            return null;
        }
    }
}
