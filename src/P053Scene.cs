/*
 * Runs a watch-a-video-for-coins scene. Tapping button_play plays a rewarded video when one is
 * ready, or shows a connection tip when none is. When the video closes, the close handler waits
 * half a second, then fires the five-star particles and spawns 50 coins from the button's
 * position.
 */
using DG.Tweening;
using UnityEngine;

public class P053Scene : PBaseScene
{
    #region Inspector

    #endregion

    #region 属性

    #endregion

    #region Member

    private GameObject mCoinManager;
    private GameEndEffect mGameEnd;

    private ParticleSystem starPs;
    private ParticleSystem fiveStarPs;

    #endregion


    #region Overrides

    protected override PageNumber GetPageNum()
    {

        return PageNumber.P053;
    }

    #endregion

    #region 复写PBaseScene

    protected override void SuperAwake()
    {

        // Set before the base call, so it is already in place when base.SuperAwake runs.
        mAdPos = Common.AdsPosition.Bottom;

        base.SuperAwake();

        Initialize();
    }

    protected override void SuperStart()
    {

        base.SuperStart();

        GameStart();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    protected override void OnFinishLoading()
    {
        base.OnFinishLoading();
    }

    #endregion

    #region Protected Methods

    protected void Initialize()
    {

        mGameEnd = mGameEndEffect.GetComponent<GameEndEffect>();

        mCoinManager = WJUtils.FindGameObjectByName(mCenter, "CoinManager");

        fiveStarPs = WJUtils.FindComponent<ParticleSystem>(mCenter, "fivestar_p040");

        starPs = Common.ShowParticles("Particles/p053/star_ads", mCenter, -1, false);

        starPs.transform.localEulerAngles = new Vector3(-90, 0, 0);

        UIButton getFree = WJUtils.FindGameObjectByName(mCenter, "button_play").GetComponent<UIButton>();
        getFree.onClick.Add(new EventDelegate(() =>
        {

            Common.PlaySoundEffect("Common:button");

            // Without a ready video, the player gets the Tips_1 connection tip and no coins.
            if (WJUtils.IsGetFreeRewardVideoReady(false))
            {

                Debug.Log("  P053 看视频广告获取金币   1111111111111111111111111111111111111111   P051Scene.isClickRewardBoxEnterP053     " + P051Scene.isClickRewardBoxEnterP053);

                GameUtils.PlayGetFreeRewardVideo("_P053GetFree_", DelayVideoCloseCallBack);

                Debug.Log("  P053 看视频广告获取金币   222222222222222222222222222222222222222    P051Scene.isClickRewardBoxEnterP053     " + P051Scene.isClickRewardBoxEnterP053);

            }
            else
            {

                ConnectTips.ShowConnectTips("Tips_1");

            }

        }));

    }

    protected void GameStart()
    {
        Common.PlaySoundEffect("P053:vo-girl-watch-video-and-get-coins");
    }

    protected void DelayVideoCloseCallBack()
    {

        // Runs the reward half a second after the close callback. Invoke finds the method by its
        // name, so renaming VideoCloseCallBack would stop the reward without any error.
        Invoke("VideoCloseCallBack", 0.5f);
    }

    protected void VideoCloseCallBack()
    {

        fiveStarPs.Play();

        // Spawns 50 coins under the coin manager, starting at button_play's local position, which
        // is looked up again by name.
        mGameEnd.CreateGold(mCoinManager, WJUtils.FindGameObjectByName(mCenter, "button_play").transform.localPosition, 50, null);

        Common.PlaySoundEffect("P040:yeah");

    }


    #endregion
}
