using UnityEngine;

/// <summary>
/// 把 NGUI 的 OnPress 转成按下/抬起事件.
/// </summary>
public class NGUIEventDelegate : MonoBehaviour
{
    public delegate void EventTouch(NGUIEventDelegate sender);

    public event EventTouch OnTouchBegin;
    public event EventTouch OnTouchEnd;

    /// <summary>
    /// True between a press and its release unless RemoveEventFocus dropped the touch.
    /// </summary>
    protected bool mHasFocus = false;

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            mHasFocus = true;
            if (OnTouchBegin != null)
            {
                OnTouchBegin(this);
            }
        }
        else if (mHasFocus)
        {
            mHasFocus = false;
            if (OnTouchEnd != null)
            {
                OnTouchEnd(this);
            }
        }
    }

    /// <summary>
    /// Lets go of the current touch: its release raises no OnTouchEnd.
    /// </summary>
    public void RemoveEventFocus()
    {
        mHasFocus = false;
    }
}
