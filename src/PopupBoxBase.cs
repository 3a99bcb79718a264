/*
 * Base class for pop-ups. Show marks the box as shown, optionally waits, then scales it in with an
 * out-back ease, also fading the UIPanel in for the alpha mode. Hide scales it back to zero, then
 * runs OnHidedOver and the hide callback and destroys or deactivates the object. Subclasses hook
 * in through SuperAwake, SuperStart, OnBeginShow and OnHidedOver instead of Unity's own messages,
 * and PopupCount tracks how many boxes are between Show and Hide.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 弹窗基类: Show 时缩放(可带透明)弹出, Hide 时缩回, 之后通知子类并按需销毁.
/// </summary>
public class PopupBoxBase : MonoBehaviour
{
    public enum PopupMode
    {
        None,
        ScaleOutback,
        ScaleOutbackWithAlpha,
    }

    /// <summary>
    /// Pop-ups currently shown, counted on Show and released on Hide.
    /// </summary>
    public static int PopupCount = 0;

    protected bool mIsShowed = false;
    protected PopupMode mMode = PopupMode.None;
    protected ED_Void mShowCallback;

    private const float SHOW_TIME = 0.3f;
    private const float HIDE_TIME = 0.2f;

    #region 基类

    void Awake()
    {
        SuperAwake();
    }

    void Start()
    {
        SuperStart();
    }

    protected virtual void SuperAwake()
    {
    }

    protected virtual void SuperStart()
    {
    }

    protected virtual void OnBeginShow()
    {
    }

    protected virtual void OnHidedOver()
    {
    }

    #endregion

    #region Show / Hide

    public void Show(ED_Void callback, PopupMode mode)
    {
        Show(0f, callback, mode);
    }

    public void Show(float delay, ED_Void callback, PopupMode mode)
    {
        // The guard keeps PopupCount from rising again when Show is called on a box already shown.
        if (!mIsShowed)
        {
            mIsShowed = true;
            PopupCount++;
        }
        mMode = mode;
        mShowCallback = callback;
        if (mode != PopupMode.None)
        {
            // Hidden until the delay is over.
            transform.localScale = Vector3.zero;
        }
        if (delay > 0f)
        {
            // Invoke finds the method by name, so DoShow must keep that name; Hide cancels it by
            // the same name.
            Invoke("DoShow", delay);
        }
        else
        {
            DoShow();
        }
    }

    private void DoShow()
    {
        OnBeginShow();
        // Copied into a local so the tween's closure keeps this callback even if a later Show
        // replaces mShowCallback.
        ED_Void callback = mShowCallback;
        mShowCallback = null;
        if (mMode == PopupMode.None)
        {
            // With no animation the box is set to full size directly, since Show did not touch the
            // scale in this mode.
            transform.localScale = Vector3.one;
            if (callback != null)
            {
                callback();
            }
            return;
        }
        if (mMode == PopupMode.ScaleOutbackWithAlpha)
        {
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                panel.alpha = 0f;
                DOTween.To(() => panel.alpha, a => panel.alpha = a, 1f, SHOW_TIME);
            }
        }
        transform.DOScale(Vector3.one, SHOW_TIME).SetEase(Ease.OutBack).OnComplete(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void Hide(ED_Void callback, bool destroy = true)
    {
        // Cancels a pending delayed DoShow, so a box hidden during its delay never scales in.
        CancelInvoke("DoShow");
        if (mIsShowed)
        {
            mIsShowed = false;
            PopupCount--;
        }
        // Hide animates according to the mode passed to the last Show.
        if (mMode == PopupMode.None)
        {
            HideOver(callback, destroy);
            return;
        }
        if (mMode == PopupMode.ScaleOutbackWithAlpha)
        {
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                DOTween.To(() => panel.alpha, a => panel.alpha = a, 0f, HIDE_TIME);
            }
        }
        // HideOver runs only when the scale-down tween completes.
        transform.DOScale(Vector3.zero, HIDE_TIME).OnComplete(() => HideOver(callback, destroy));
    }

    private void HideOver(ED_Void callback, bool destroy)
    {
        OnHidedOver();
        if (callback != null)
        {
            callback();
        }
        // Passing destroy as false keeps the object for reuse; it is only deactivated.
        if (destroy)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    #endregion
}
