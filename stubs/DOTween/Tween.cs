// Stand-in for DOTween's Tween and Tweener: delay, OnPlay, eased steps from the start value to the end value, loops, OnComplete.
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal object id;
        internal float delay, duration, overshoot = 1.70158f;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onPlay, onComplete;
        internal bool killed;

        readonly Object mTarget;
        readonly bool mHasTarget;
        readonly System.Action mBegin;
        readonly System.Action<float> mApply;
        bool mStarted;
        float mElapsed;
        int mLoopsDone;

        internal Tween(float duration, Object target, System.Action begin, System.Action<float> apply)
        {
            this.duration = duration;
            mTarget = target;
            mHasTarget = !ReferenceEquals(target, null);
            // id starts out as the target and is the only thing Kill matches; real DOTween keeps
            // target and id apart, so kills by target still work after SetId.
            id = target;
            mBegin = begin;
            mApply = apply;
        }

        // True once the tween is over (finished, killed or its target destroyed).
        internal bool Step(float dt)
        {
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f) return false;
                dt = -delay;
                delay = 0f;
            }
            if (!mStarted && !Begin()) return true;
            mElapsed += dt;
            int total = loops < 0 ? int.MaxValue : Mathf.Max(1, loops);
            while (mElapsed >= duration)
            {
                mLoopsDone++;
                if (mLoopsDone >= total || duration <= 0f)
                {
                    Complete();
                    return true;
                }
                mElapsed -= duration;
            }
            float p = mElapsed / duration;
            Set(loopType == LoopType.Yoyo && mLoopsDone % 2 == 1 ? Eval(1f - p) : Eval(p));
            return killed;
        }

        bool Begin()
        {
            mStarted = true;
            if (!Set(-1f)) return false;
            if (onPlay != null) onPlay();
            return !killed;
        }

        internal void Complete()
        {
            if (!mStarted && !Begin()) return;
            bool back = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            killed = true;
            if (Set(back ? 0f : 1f) && onComplete != null) onComplete();
        }

        // e < 0 reads the start value; otherwise applies the eased fraction e.
        bool Set(float e)
        {
            if (mHasTarget && !mTarget)
            {
                killed = true;
                return false;
            }
            try
            {
                if (e < 0f) { if (mBegin != null) mBegin(); }
                else mApply(e);
                return true;
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning("DOTween: tween killed, its target failed: " + ex.Message);
                killed = true;
                return false;
            }
        }

        float Eval(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutSine: return (float)System.Math.Sin(t * System.Math.PI * 0.5);
                case Ease.OutBack: t -= 1f; return t * t * ((overshoot + 1f) * t + overshoot) + 1f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                default: return t * (2f - t);
            }
        }

        internal static float Lerp(float a, float b, float e) { return e == 1f ? b : a + (b - a) * e; }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float e)
        {
            return new Vector3(Lerp(a.x, b.x, e), Lerp(a.y, b.y, e), Lerp(a.z, b.z, e));
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Object target, System.Action begin, System.Action<float> apply)
            : base(duration, target, begin, apply) { }
    }
}
