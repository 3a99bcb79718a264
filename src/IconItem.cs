using UnityEngine;

/// <summary>
/// 场景图标: 绑定 ScrollItemTemplate, 点击时通知, 锁定状态时显示子物体 lock.
/// </summary>
public class IconItem : DirtyObject
{
    public enum State
    {
        Normal,
        New,
        Locked,
        Selected,
        GetFree,
        LevelLimit,
        Costed,
    }

    public delegate void EventIconItem(IconItem sender);

    public event EventIconItem OnClick;

    public string key;

    public ScrollItemTemplate Template;

    protected State mCurState = State.Normal;

    protected bool mIsPressed = false;

    public State CurState
    {
        get { return mCurState; }
        set
        {
            if (mCurState != value)
            {
                mCurState = value;
                Dirty();
            }
        }
    }

    public static IconItem Generate(GameObject go, string key)
    {
        IconItem item = go.GetComponent<IconItem>();
        if (item == null)
        {
            item = go.AddComponent<IconItem>();
        }
        item.key = key;
        item.Template = ScrollItemTemplate.Tem(key);
        item.Dirty();
        return item;
    }

    // NGUI's press and release on the icon make the click (the OnClick name is the event's).
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            mIsPressed = true;
            return;
        }
        if (mIsPressed)
        {
            mIsPressed = false;
            if (OnClick != null)
            {
                OnClick(this);
            }
        }
    }

    // NGUI sends OnDragStart when the press turns into a drag (the room scrolls): its release is no click.
    void OnDragStart()
    {
        mIsPressed = false;
    }

    protected override void OnDoRefresh()
    {
        base.OnDoRefresh();
        Transform lockMark = transform.Find("lock");
        if (lockMark != null)
        {
            lockMark.gameObject.SetActive(mCurState == State.Locked || mCurState == State.Costed || mCurState == State.LevelLimit);
        }
    }
}
