// Stand-in for DOTween's enums and delegates: eases, loop types, callbacks, getters and setters.
namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, OutSine, OutBack, OutBounce }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
}
