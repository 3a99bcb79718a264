// Stand-in for Unity's Transform: the parent/child tree and local position, scale and rotation.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            // Adds local positions up the parent chain and ignores parent rotation and scale,
            // unlike Unity, which applies both.
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = mParent == null ? Vector3.one : mParent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        /// <summary>A world point in this transform's space (no rotation or scale here, as with position).</summary>
        public Vector3 InverseTransformPoint(Vector3 point) { return point - position; }

        public Transform parent { get { return mParent; } set { SetParent(value, true); } }

        public Transform root { get { Transform t = this; while (t.mParent != null) t = t.mParent; return t; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            Attach(p);
            // Only the world position is kept here, while Unity also keeps world rotation and
            // scale when worldPositionStays is true.
            if (worldPositionStays) position = world;
            if (!was && gameObject.activeInHierarchy && gameObject.InScene && Engine.Building == 0) Engine.Activate(gameObject);
        }

        internal void Attach(Transform p)
        {
            if (mParent != null) mParent.children.Remove(this);
            else Engine.Roots.Remove(gameObject);
            mParent = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.isAsset) Engine.Roots.Add(gameObject);
            gameObject.isAsset = root.gameObject.isAsset;
        }

        /// <summary>A child by name, or by a path such as "aniLayer/ani_double"; inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }
}
