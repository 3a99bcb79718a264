// Stand-in for NGUI's TweenScale: while enabled, ping-pongs its object's localScale between from and to.
using UnityEngine;

public class TweenScale : MonoBehaviour
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public float duration = 1f;

    float mTime;

    void Update()
    {
        mTime += Time.unscaledDeltaTime;
        float f = duration > 0f ? mTime / duration % 2f : 0f;
        if (f > 1f) f = 2f - f;
        transform.localScale = from + (to - from) * f;
    }
}
