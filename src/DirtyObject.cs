/*
 * Defers a refresh to the next Update after Dirty is called, so several Dirty calls in one frame
 * give a single OnDoRefresh.
 */
using UnityEngine;

/// <summary>
/// 脏标记: Dirty 之后下一帧执行一次 OnDoRefresh. 新建时即为脏.
/// </summary>
public class DirtyObject : MonoBehaviour
{
    protected bool mIsDirty = true;

    public void Dirty()
    {
        mIsDirty = true;
    }

    protected void Update()
    {
        if (mIsDirty)
        {
            // Cleared before the call so that OnDoRefresh itself may call Dirty to ask for another
            // refresh next frame.
            mIsDirty = false;
            OnDoRefresh();
        }
    }

    protected virtual void OnDoRefresh()
    {
    }
}
