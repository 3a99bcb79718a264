/*
 * Drives a scrollable home scene whose icons lead to other scenes. Initialize, run from
 * SuperAwake, finds the scroll layer's parts, binds an IconItem to ItemList's children for each
 * SceneIcon template and wires the buttons. It also sets the starting scroll fraction, and
 * OnFinishLoading then tweens the view to that fraction. ResetAllItemState reruns every 0.1
 * seconds, so icon states follow network and purchase status. Each exit stores the layer's local
 * position in the static lastPos, which the next Initialize turns back into a scroll fraction.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using PaperPlaneTools;
using UnityEngine;
using Spine.Unity;

public class P051Scene : PBaseScene
{
    #region Inspector

    [Header("移动像素")]
    public float moveDis;

    [Header("移动时间")]
    public float moveTime;

    [Header("背景总长度")]
    public float scrollBGLength;

    [Header("看广告按钮")]
    public GameObject mGetFreeAdsGo;

    #endregion

    #region 属性

    #endregion

    #region Member

    private GameObject m_ScrollLayer;

    private GameObject mPanda;

    private GameObject mLeftButton;

    private GameObject mRightButton;

    private GameObject mItemList;

    private GameObject mOthers;

    private Vector3 mLeftPos;

    /// <summary>
    /// Keys each ItemList child whose name contains icon by the part after its first underscore,
    /// with p made P, and maps it to that child's 1-based index. A child icon_p023 at index 2 gives
    /// P023 → 3.
    /// </summary>
    private Dictionary<string, int> mScrollItemDic;

    private string mSelectedIconName;

    private UIScrollView scrollView;

    private GameObject mStart;

    private GameObject mEnd;

    private GameObject mMid;

    /// <summary>
    /// Spring targets for the layer's local x after a drag overshoots the left or right end. They
    /// are computed once in Initialize from the Start and End markers and half the clip width.
    /// </summary>
    private float mStartDistanceX;

    private float mEndDistanceX;

    private bool CanDrag = true;

    private Resolution resolution;

    private UIScrollBar scrollBar;

    /// <summary>
    /// Fraction of the scroll bar that ScrollMoveGameStart moves to. It is 0.5 until Initialize
    /// recomputes it from lastPos.
    /// </summary>
    private float srollMovePercent = 0.5f;

    private Vector3 scrollMovePos;

    /// <summary>
    /// Static, so it outlives this scene. Each exit stores the scroll layer's local position here
    /// and the next Initialize reads it back. It is zero until the first exit.
    /// </summary>
    private static Vector3 lastPos;

    private List<IconItem> IconItemList;

    protected SkeletonAnimation mSkeleton;

    /// <summary>
    /// Number of idle loops allowed before a special animation. It is drawn from the integer
    /// Random.Range(3, 5), which gives 3 or 4.
    /// </summary>
    protected int InvertTimes;

    /// <summary>
    /// Counts finished idle loops since the last special animation.
    /// </summary>
    private int playSpecIndex;

    /// <summary>
    /// Read by P053Scene: true when P053 was reached through the gift box, false when it was
    /// reached through the TV.
    /// </summary>
    public static bool isClickRewardBoxEnterP053;

    public static bool isEnterP053ByP019;

    #endregion

    #region 复写PBaseScene

    protected override void SuperAwake()
    {
        base.SuperAwake();

        // The more-games button shown here is hidden again in SuperDestroy.
        Common.ShowMoreGameButton(-160);

        Initialize();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
    }

    protected override void SuperDestroy()
    {
        WJUtils.HideMoreGameButton();
        base.SuperDestroy();
    }

    protected override void OnFinishLoading()
    {
        base.OnFinishLoading();

        Debug.Log("OnFinishLoading  ============== ");

        // Starts the three-second scroll to the fraction Initialize computed from lastPos, so the
        // view returns to where the player left it.
        ScrollMoveGameStart();

        // Only one branch runs per load, because the first-game check is tested before the second.
        if (GameProgressDate.Instance.IsCompleteFirstGame())
        {
            Debug.Log("第一次完成一个小游戏");

            //应用发出请求推送
            WJUtils.RegisterNotification();

        }
        else if (GameProgressDate.Instance.IsCompleteSecondGame())
        {
            Common.ShowFirstTimeRate();
        }

        Debug.Log("GameProgressDate.Instance.IsFirstLanuchGame()  =======1==== " + GameProgressDate.Instance.IsFirstLanuchGame());


        if (GameProgressDate.Instance.IsFirstLanuchGame())
        {
            // Clears the first-launch flag so later loads see false.
            GameProgressDate.Instance.DisenableFirstLanuchGame();
        }
        Debug.Log("GameProgressDate.Instance.IsFirstLanuchGame()  =====2====== " + GameProgressDate.Instance.IsFirstLanuchGame());

    }

    protected override PageNumber GetPageNum()
    {
        return PageNumber.P051;
    }

    #endregion

    #region Protected Methods

    protected void Initialize()
    {

        mScrollItemDic = new Dictionary<string, int>();

        m_ScrollLayer = WJUtils.FindGameObjectByName(mCenter, "ScrollLayer");

        mOthers = WJUtils.FindGameObjectByName(m_ScrollLayer, "Others");

        mPanda = WJUtils.FindGameObjectByName(mCenter, "Panda");

        // The arrow buttons sit under children named panel of the left and right anchors.
        mLeftButton = WJUtils.FindGameObjectByName(WJUtils.FindGameObjectByName(mLeft, "panel"), "LeftButton");
        mRightButton = WJUtils.FindGameObjectByName(WJUtils.FindGameObjectByName(mRight, "panel"), "RightButton");

        scrollBar = WJUtils.FindGameObjectByName(m_ScrollLayer, "ScrollBar").GetComponent<UIScrollBar>();

        mLeftPos = WJUtils.FindGameObjectByName(mCenter, "LeftPos").transform.position;

        mItemList = WJUtils.FindGameObjectByName(m_ScrollLayer, "ItemList");

        InvertTimes = UnityEngine.Random.Range(3, 5);

        // Only children whose name contains icon are keyed, and Dictionary.Add throws if two of
        // them split to the same key.
        for (int i = 0; i < mItemList.transform.childCount; i++)
        {
            if (mItemList.transform.GetChild(i).name.Contains("icon"))
            {
                string mSplitIcon = mItemList.transform.GetChild(i).name.Split('_')[1].Replace('p', 'P');
                mScrollItemDic.Add(mSplitIcon, i + 1);
            }
        }

        List<ScrollItemTemplate> scrollListTem = ScrollItemTemplate.Lis();

        IconItemList = new List<IconItem>();
        int curCapCount = 0;

        // Binds templates to children by position. The n-th SceneIcon template takes child n,
        // counting every child, so the children's order must match the templates' order. There
        // must also be at least as many children as SceneIcon templates.
        for (int i = 0; i < scrollListTem.Count; i++)
        {
            if (scrollListTem[i].Type == "SceneIcon")
            {

                IconItem iconItem = IconItem.Generate(mItemList.transform.GetChild(curCapCount).gameObject, scrollListTem[i].key);

                Debug.Log("iconItem.key ==============" + iconItem.key);

                IconItemList.Add(iconItem);
                iconItem.OnClick += OnSelectedItem;

                // The P054 icon is bound and counted but hidden, so it keeps its child slot
                // without showing.
                if (scrollListTem[i].key == "Icon_P054")
                {

                    iconItem.gameObject.SetActive(false);
                }

                curCapCount++;
            }
        }

        // Sets states at once, so icons are right before the first repeat fires.
        ResetAllItemState();

        // Re-evaluates every icon every 0.1 s, starting after 0.1 s, so a change in network or
        // purchase state shows up without a reload. It depends on IconItemList being filled above.
        InvokeRepeating("ResetAllItemState", 0.1f, 0.1f);


        scrollView = m_ScrollLayer.GetComponent<UIScrollView>();

        float screenAspect = (float)Screen.width / Screen.height;
        scrollView.onDragStarted += OnDragStarted;
        scrollView.onDragFinished += OnDragFinished;

        mStart = WJUtils.FindGameObjectByName(m_ScrollLayer, "Start");

        mEnd = WJUtils.FindGameObjectByName(m_ScrollLayer, "End");

        mMid = WJUtils.FindGameObjectByName(m_ScrollLayer, "Mid");

        float times = CameraUtils.getTimes();

        // When times is 1 or more, a fixed 1363×768 clip with half-width 681 is used. Otherwise
        // the clip is 768 high and as wide as the screen's aspect allows; a 1024×768 screen gives
        // 1024 and a half-width of 512.
        if (times >= 1)
        {
            m_ScrollLayer.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 1363, 768);

            // Start's target adds the half-width and End's subtracts it, so each target sits half
            // the visible width from its marker relative to mCenter.
            mStartDistanceX = mStart.transform.localPosition.x - mCenter.transform.localPosition.x + 681;
            mEndDistanceX = mEnd.transform.localPosition.x - mCenter.transform.localPosition.x - 681;

        }
        else
        {

            m_ScrollLayer.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, Screen.width * 768f / Screen.height, 768);

            mStartDistanceX = mStart.transform.localPosition.x - mCenter.transform.localPosition.x + Screen.width * 768f / Screen.height / 2;
            mEndDistanceX = mEnd.transform.localPosition.x - mCenter.transform.localPosition.x - Screen.width * 768f / Screen.height / 2;

        }

        LeftAndRightButtonControl();

        SodaJump();

        BowlJump();

        ToiletButtonClick();

        TVButtonClick();

        AchievementButton();

        // Turns the saved position into a scroll fraction. The screen's half clip width, or 681 on
        // wide screens, is taken off, so the fraction points at the view's left edge.
        if (screenAspect <= 1.7)
        {
            srollMovePercent = (scrollBGLength * 0.5f - lastPos.x - Screen.width * 768f / Screen.height / 2) / scrollBGLength;
        }
        else
        {
            srollMovePercent = (scrollBGLength * 0.5f - lastPos.x - 681) / scrollBGLength;
        }

        // A fraction at or past the middle starts the bar at 0.45, otherwise at 0. Example: length
        // 4000 and lastPos.x 0 on a wide screen give (2000 − 0 − 681) / 4000 ≈ 0.33, so the bar
        // starts at 0 and tweens to 0.33.
        if (srollMovePercent >= 0.5f)
        {
            m_ScrollLayer.GetComponent<UIScrollView>().horizontalScrollBar.value = 0.45f;
        }
        else
        {
            m_ScrollLayer.GetComponent<UIScrollView>().horizontalScrollBar.value = 0;
        }

        mGetFreeAdsGo = WJUtils.FindGameObjectByNameInAllChildren(mUIRoot, "box");

        mSkeleton = WJUtils.FindComponent<SkeletonAnimation>(mGetFreeAdsGo, "ani");

        PlayIdleAni();

        if (mGetFreeAdsGo != null)
        {
            mGetFreeAdsGo.GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
            {
                Debug.Log("<color=yellow>  点击礼物盒子  ################## </color>");

                // The flags tell P053 this visit came from the gift box. Touch is turned off so
                // nothing else is tapped while the click animation plays, and ClickComplete then
                // leaves the scene.
                isClickRewardBoxEnterP053 = true;
                isEnterP053ByP019 = false;

                SetSceneTouchEnable(false);

                PlayClickAni();
            }));
        }

    }

    /// <summary>
    /// Plays idle with loop on, and PlaySkeletonAnimation calls back once per idle length, so each
    /// callback counts one loop. With InvertTimes 3, the fourth callback (index 4 &gt; 3) plays the
    /// special animation; with 4, it is the fifth. The repetition goes through scheduled callbacks,
    /// not the call stack.
    /// </summary>
    protected void PlayIdleAni()
    {

        PlaySkeletonAnimation(mSkeleton, "aniIdle", true, () =>
        {
            playSpecIndex++;

            Debug.Log("<color=yellow>playSpecIndex      </color>" + playSpecIndex + "   " + InvertTimes);

            if (playSpecIndex > InvertTimes)
            {
                playSpecIndex = 0;
                InvertTimes = UnityEngine.Random.Range(3, 5);

                PlaySpecAni();

            }
            else
            {

                PlayIdleAni();

            }

        });

    }

    /// <summary>
    /// Plays the special animation once, then returns to the idle cycle with a fresh count and a
    /// newly drawn limit.
    /// </summary>
    protected void PlaySpecAni()
    {

        PlaySkeletonAnimation(mSkeleton, "aniSpecial", false, () =>
        {

            PlayIdleAni();

        });

    }

    protected void PlayClickAni()
    {

        Common.PlaySoundEffect("Common:button");

        PlaySkeletonAnimation(mSkeleton, "aniClick", false, () =>
        {

            ClickComplete();

        });

    }

    /// <summary>
    /// Freezes the skeleton so it stays still while P053 loads, and records the scroll position for
    /// the return.
    /// </summary>
    protected void ClickComplete()
    {
        mSkeleton.AnimationState.TimeScale = 0;

        Debug.Log("GotoScene(P053)");

        GotoScene("P053", "LoadingScene");

        lastPos = m_ScrollLayer.transform.localPosition;

    }

    private static string clickIconName;

    /// <summary>
    /// Schedules call to run after one length of the named animation, looked up in the skeleton
    /// data, then switches the skeleton to that animation. Stopping every schedule on the object
    /// first cancels any pending callback, so a click during idle drops the idle loop's callback
    /// and only the click's runs. If the name is not found, no callback is scheduled, but
    /// AnimationName is still set.
    /// </summary>
    public static void PlaySkeletonAnimation(SkeletonAnimation action, string aniName, bool loop, ED_Void call = null)
    {

        Schedule.stopAllSchedule(action.gameObject);

        Spine.Animation anim = action.skeletonDataAsset.GetSkeletonData(false).FindAnimation(aniName);

        if (anim != null)
        {

            Schedule.scheduleOnce(action.gameObject, new ED_Void_F((float a) =>
            {

                if (call != null)
                {

                    call();

                }

            }), anim.duration);
        }

        action.loop = loop;
        action.AnimationName = aniName;

    }

    protected void ScrollMoveGameStart()
    {
        Common.PlaySoundEffect("P051:vo-girl-take-care-of-little-lu");

        Debug.Log(" srollMovePercent ==2222= " + srollMovePercent);

        WJNGUITools.MoveScrollView(m_ScrollLayer.GetComponent<UIScrollView>(), srollMovePercent, 3.0f);
    }

    /// <summary>
    /// Gives each arrow a BoxCollider the size of its sprite so it receives touches. A touch start
    /// tweens the scroll bar by moveDis / scrollBGLength over moveTime: left lowers the value and
    /// right raises it. OnDragFinished runs when the tween ends, so an overshoot is handled like
    /// one from a drag.
    /// </summary>
    protected void LeftAndRightButtonControl()
    {

        mLeftButton.AddComponent<BoxCollider>().size = new Vector3(mLeftButton.GetComponent<UISprite>().width, mLeftButton.GetComponent<UISprite>().height);
        mRightButton.AddComponent<BoxCollider>().size = new Vector3(mRightButton.GetComponent<UISprite>().width, mRightButton.GetComponent<UISprite>().height);

        mLeftButton.AddComponent<NGUIEventDelegate>().OnTouchBegin += (NGUIEventDelegate a) =>
        {
            Common.PlaySoundEffect("Common:button");

            DOTween.To(() => scrollBar.value, x => scrollBar.value = x, scrollBar.value - moveDis / scrollBGLength, moveTime).SetEase(Ease.OutSine).OnComplete(OnDragFinished); ;
        };

        mLeftButton.GetComponent<NGUIEventDelegate>().OnTouchEnd += (a) =>
        {

            DOTween.Kill(scrollBar.value);

        };

        mRightButton.AddComponent<NGUIEventDelegate>().OnTouchBegin += (NGUIEventDelegate a) =>
        {
            Common.PlaySoundEffect("Common:button");

            DOTween.To(() => scrollBar.value, x => scrollBar.value = x, scrollBar.value + moveDis / scrollBGLength, moveTime).SetEase(Ease.OutSine).OnComplete(OnDragFinished); ;
        };

        mRightButton.GetComponent<NGUIEventDelegate>().OnTouchEnd += (a) =>
        {

            DOTween.Kill(scrollBar.value);

        };

    }

    //玛丽苏打水
    protected void SodaJump()
    {
        GameObject mSoda = WJUtils.FindGameObjectByName(
                               WJUtils.FindGameObjectByName(mOthers, "bg_soda"), "soda");

        UIButton mButton = mSoda.GetComponent<UIButton>();

        mButton.onClick.Add(new EventDelegate(() =>
        {

            // Stopping first rewinds a clip that is still playing, so each tap restarts the bounce
            // from its beginning.
            if (mSoda.GetComponent<Animation>().isPlaying)
            {
                mSoda.GetComponent<Animation>().Stop();

            }

            mSoda.GetComponent<Animation>().Play();
        }));
    }

    //幻彩碗
    protected void BowlJump()
    {
        GameObject mBowl = WJUtils.FindGameObjectByName(
                                WJUtils.FindGameObjectByName(mOthers, "bg_bowl"), "bowl");
        UIButton mButton = mBowl.GetComponent<UIButton>();

        mButton.onClick.Add(new EventDelegate(() =>
        {
            // Same restart-on-tap rule as the soda.
            if (mBowl.GetComponent<Animation>().isPlaying)
            {
                mBowl.GetComponent<Animation>().Stop();

            }

            mBowl.GetComponent<Animation>().Play();
        }));
    }

    //玩具箱
    protected void ToyButtonClick()
    {
    }

    //马桶
    protected void ToiletButtonClick()
    {
        GameObject mToilet = WJUtils.FindGameObjectByName(
                                mOthers, "bg_toilet");

        // The toilet gets its UIButton and a sprite-sized BoxCollider at runtime. Tapping it loads
        // P023 and saves the scroll position.
        UIButton mButton = mToilet.AddComponent<UIButton>();
        mToilet.AddComponent<BoxCollider>().size = new Vector3(mToilet.GetComponent<UISprite>().width, mToilet.GetComponent<UISprite>().height);


        mButton.onClick.Add(new EventDelegate(() =>
        {
            Common.PlaySoundEffect("Common:button");

            Debug.Log("GotoScene(P023)");

            GotoScene("P023", "LoadingScene");

            lastPos = m_ScrollLayer.transform.localPosition;

        }));
    }

    //小视
    protected void TVButtonClick()
    {
        GameObject mTV = WJUtils.FindGameObjectByName(mOthers, "tv");

        // The TV is tappable only while ads are not removed. Otherwise no button or collider is
        // added and it stays decoration.
        if (!WJUtils.IsAdsRemoved())
        {
            UIButton mButton = mTV.AddComponent<UIButton>();

            mTV.AddComponent<BoxCollider>().size = new Vector3(mTV.GetComponent<UITexture>().width, mTV.GetComponent<UITexture>().height);

            mButton.onClick.Add(new EventDelegate(() =>
            {

                // Both flags set to false mark this P053 visit as coming from the TV rather than
                // the gift box.
                P051Scene.isClickRewardBoxEnterP053 = false;
                P051Scene.isEnterP053ByP019 = false;

                Common.PlaySoundEffect("Common:button");


                Debug.Log("GotoScene(P053)");

                GotoScene("P053", "LoadingScene");

                lastPos = m_ScrollLayer.transform.localPosition;

            }));
        }
    }

    //成就
    protected void AchievementButton()
    {
        GameObject mAchievement = WJUtils.FindGameObjectByName(mOthers, "bg_board");

        UIButton mButton = mAchievement.AddComponent<UIButton>();

        mButton.onClick.Add(new EventDelegate(() =>
        {

            Common.PlaySoundEffect("Common:button");
            ChangeScreen(() =>
            {

                Achievement.ShowAchievement(true);
            });
            // The scroll position is saved here too, as on the other exits.
            lastPos = m_ScrollLayer.transform.localPosition;

        }));

        InitAwardPosition();
    }

    //初始化奖杯
    public void InitAwardPosition()
    {
        GameObject mAwadPanel = WJUtils.FindGameObjectByName(mOthers, "bg_board");
        GameObject mAwadList = WJUtils.FindGameObjectByName(mAwadPanel, "award");

        // Only switches on children whose names are achieved and never switches any off, so
        // unearned trophies stay hidden only if they start inactive in the scene.
        foreach (Transform itemTrans in mAwadList.transform)
        {
            if (GameProgressDate.Instance.IsAchieve(itemTrans.name))
            {
                itemTrans.gameObject.SetActive(true);
            }
        }
    }

    #endregion

    #region AnimationCall

    /// <summary>
    /// Replaces any SpringPanel with a fresh disabled one. This stops a spring still running from
    /// an earlier drag and leaves one for OnDragFinished to set up.
    /// </summary>
    private void OnDragStarted()
    {
        if (m_ScrollLayer.GetComponent<SpringPanel>() != null)
        {
            Destroy(m_ScrollLayer.GetComponent<SpringPanel>());
        }

        m_ScrollLayer.AddComponent<SpringPanel>().enabled = false;
    }

    private void OnDragFinished()
    {
        // Springs back only when a gap opens: Start's world x is right of the left anchor, or
        // End's is left of the right anchor. The layer's local x picks the target: below zero goes
        // to mStartDistanceX, otherwise to mEndDistanceX.
        if (mStart.transform.position.x > mLeft.transform.position.x || mEnd.transform.position.x < mRight.transform.position.x)
        {
            m_ScrollLayer.GetComponent<SpringPanel>().target = m_ScrollLayer.transform.localPosition.x < 0 ? new Vector3(mStartDistanceX, 0, 0) : new Vector3(mEndDistanceX, 0, 0);

            Debug.Log("mStartDistanceX ===== " + mStartDistanceX);
            Debug.Log("mEndDistanceX ===== " + mEndDistanceX);
            m_ScrollLayer.GetComponent<SpringPanel>().enabled = true;
        }
    }

    protected void OnSelectedItem(IconItem sender)
    {
        Debug.Log("OnSelectedItem =========================== ");
        Common.PlaySoundEffect("Common:button");

        // Saved before the switch, so any branch that leaves the scene keeps the position.
        lastPos = m_ScrollLayer.transform.localPosition;

        string IconType = sender.Template.Type;

        Debug.Log("<color=yellow>sender.CurState =========================== </color>" + sender.CurState);

        // Normal and New load the icon's scene, and Locked and GetFree show the connect-to-unlock
        // popup. Selected, LevelLimit, Costed and any other state do nothing.
        switch (sender.CurState)
        {
            case IconItem.State.Normal:
                GotoUnLockScene(sender);

                break;
            case IconItem.State.New:
                GotoUnLockScene(sender);

                break;
            case IconItem.State.Locked:

                GoToLockScene(sender);

                break;
            case IconItem.State.Selected:

                break;
            case IconItem.State.GetFree:

                GoToLockScene(sender);

                break;
            case IconItem.State.LevelLimit:

                break;
            case IconItem.State.Costed:

                break;

            default:

                break;

        }

    }

    protected void GotoUnLockScene(IconItem sender)
    {

        GameObject clickObj = sender.gameObject;

        // Takes the piece after the first lowercase p in the object's name and prefixes P. A child
        // named icon_p023 splits into icon_ and 023, giving P023.
        string clickScene = "P" + clickObj.name.Split('p')[1];

        Debug.LogFormat("GotoScene => {0}", clickScene);

        // P054 loads no scene here. It opens the native game promotion, the same call P054Scene
        // makes.
        if (clickScene == "P054")
        {
            Debug.Log("国内互推功能弹出  ——————————————————————————————");

            WJUtils.NativeGamePromotion();

            Debug.Log("国内互推功能弹出  ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
        }
        else
        {
            GotoScene(clickScene, "LoadingScene");

        }
    }

    protected void GoToLockScene(IconItem sender)
    {
        // Shows an OK-only message asking the player to connect to the network to unlock for free.
        // The result is ignored.
        MessageBox.Popup("请连接网络后免费解锁!", MessageBox.Type.OK, (MessageBox.Result RESULT) =>
        {
        }, "UI/MessageBox");

        return;


    }

    public void ResetAllItemState()
    {

        for (int i = 0; i < IconItemList.Count; i++)
        {
            this.ResetItemState(IconItemList[i]);
        }

    }

    protected void ResetItemState(IconItem item)
    {

        // Items whose template is not locked are always Normal; the checks below apply only to
        // locked templates.
        if (item.Template.IsLocked)
        {

            if (WJUtils.IsNetworkAvailable())
            {

            }

            bool isUnlockedByIAP = WJUtils.IsInAppPurchased(StoreTemplate.Tem(item.Template.LockType).IapId, StoreTemplate.Tem("GetAll").IapId);

            if (WJUtils.IsNetworkAvailable())
            {

            }

            bool isUnlockedByVideo = SceneLockPanel.IsUnlock(item.Template.LockType);

            // Buying the lock type's product or GetAll, or unlocking by video, makes the item
            // Normal and returns here, so the Costed check below never reaches it.
            if (isUnlockedByIAP || isUnlockedByVideo)
            {

                item.CurState = IconItem.State.Normal;

                return;

            }
            else if (item.Template.CanGetFree)
            {

                // Both remaining branches give the same result: Normal when the network is
                // available, Locked when it is not. Because this runs every 0.1 s, losing the
                // connection locks such items within about a tenth of a second.
                if (WJUtils.IsNetworkAvailable())
                {
                    item.CurState = IconItem.State.Normal;

                }
                else
                {
                    item.CurState = IconItem.State.Locked;

                }

            }
            else
            {

                if (WJUtils.IsNetworkAvailable())
                {

                    item.CurState = IconItem.State.Normal;

                }
                else
                {
                    item.CurState = IconItem.State.Locked;

                }

            }

            // A nonzero Costed overrides the network result, so such an item shows Costed whether
            // online or not.
            if (item.Template.Costed != 0)
            {

                item.CurState = IconItem.State.Costed;
            }
        }
        else
        {
            item.CurState = IconItem.State.Normal;
        }
        item.Dirty();

    }

    #endregion

}
