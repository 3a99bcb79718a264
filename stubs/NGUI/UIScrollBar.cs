// Stand-in for NGUI's UIScrollBar: a 0..1 value; setting it moves the scroll view that uses this bar.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
    float mValue;

    public float value
    {
        get { return mValue; }
        set
        {
            mValue = Mathf.Clamp01(value);
            foreach (UIScrollView view in FindObjectsOfType<UIScrollView>())
                if (view.horizontalScrollBar == this) view.OnBarValue(mValue);
        }
    }
}
