using UnityEngine;

/// <summary>
/// 手指提示: 子物体 hand 在 EnableTip 为真时显示.
/// </summary>
public class FingerTip : MonoBehaviour
{
    protected GameObject mHand;

    /// <summary>
    /// Sets up the tip on go: whether it shows at once, its depth and whether it points the
    /// other way (the hand is a still sprite, so the animation is not used).
    /// </summary>
    public static FingerTip Generate(GameObject go, string animation, bool enable, int depth, bool flip)
    {
        FingerTip tip = go.GetComponent<FingerTip>();
        if (tip == null)
        {
            tip = go.AddComponent<FingerTip>();
        }
        UISprite sprite = tip.Hand.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.depth = depth;
        }
        tip.Hand.transform.localScale = new Vector3(flip ? -1f : 1f, 1f, 1f);
        tip.EnableTip = enable;
        return tip;
    }

    protected GameObject Hand
    {
        get
        {
            if (mHand == null)
            {
                Transform hand = transform.Find("hand");
                mHand = hand != null ? hand.gameObject : gameObject;
            }
            return mHand;
        }
    }

    public bool EnableTip
    {
        get { return Hand.activeSelf; }
        set { Hand.SetActive(value); }
    }
}
