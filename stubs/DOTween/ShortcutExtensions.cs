// Stand-in for DOTween's transform shortcuts: DOScale, DOLocalMove, DOLocalMoveY (the transform is the id) and DOKill.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return DOTweenComponent.Add(new Tweener(duration, target,
                () => start = target.localScale, e => target.localScale = Tween.Lerp(start, endValue, e)));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return DOTweenComponent.Add(new Tweener(duration, target,
                () => start = target.localPosition, e => target.localPosition = Tween.Lerp(start, endValue, e)));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return DOTweenComponent.Add(new Tweener(duration, target, () => start = target.localPosition.y, e =>
            {
                Vector3 p = target.localPosition;
                p.y = Tween.Lerp(start, endValue, e);
                target.localPosition = p;
            }));
        }

        /// <summary>
        /// Kills by id, so a tween given another id with SetId is missed here; real DOTween's
        /// DOKill matches on the target.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }
}
