// Stand-in for DOTween's DOTween class: starts value tweens and kills tweens by id or all at once.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return DOTweenComponent.Add(new Tweener(duration, null,
                () => start = getter(), e => setter(Tween.Lerp(start, endValue, e))));
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            float start = 0f;
            return DOTweenComponent.Add(new Tweener(duration, null, () => start = getter().a, e =>
            {
                Color c = getter();
                c.a = Tween.Lerp(start, endValue, e);
                setter(c);
            }));
        }

        public static int Kill(object targetOrId, bool complete = false) { return DOTweenComponent.Kill(targetOrId, false, complete); }

        public static int KillAll(bool complete = false) { return DOTweenComponent.Kill(null, true, complete); }
    }
}
