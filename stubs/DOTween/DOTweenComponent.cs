// Stand-in for DOTween's own component: lives on "[DOTween]" (kept across scene loads) and advances every tween each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent sInstance;
        readonly List<Tween> mTweens = new List<Tween>();

        internal static T Add<T>(T tween) where T : Tween
        {
            if (!sInstance)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                sInstance = go.AddComponent<DOTweenComponent>();
            }
            sInstance.mTweens.Add(tween);
            return tween;
        }

        internal static int Kill(object id, bool all, bool complete)
        {
            if (!sInstance || (!all && id == null)) return 0;
            int n = 0;
            foreach (Tween t in sInstance.mTweens.ToArray())
            {
                if (t.killed || !(all || object.Equals(t.id, id))) continue;
                n++;
                if (complete) t.Complete();
                else t.killed = true;
            }
            sInstance.mTweens.RemoveAll(t => t.killed);
            return n;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in mTweens.ToArray())
                if (!t.killed && t.Step(dt)) t.killed = true;
            mTweens.RemoveAll(t => t.killed);
        }
    }
}
