/*
 * Title screen whose start button leads to the check-in scene P040 on the day's first visit and to
 * P051 otherwise. It also makes the ball, bottle, panda, title and mother panda react to taps, and
 * slides the title and mother panda in. The static ChangeDays is shared with SignInContaiter,
 * which calls it when a reward is collected. It writes the new sign-in date and streak count in
 * the "year/month/day_count" form that SignInContaiter.mSignInfo parses.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class P050Scene : PBaseScene
{
    private GameObject mOthers;

    private GameObject mUIManager;

    private DateTime mLogDateTime;

    bool isFirstLogToday;
    protected override PageNumber GetPageNum() { return PageNumber.P050; }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        Initialize();
    }

    protected override void SuperStart()
    {
        base.SuperStart();
		Common.ShowMoreGameButton();
        GameStart();
    }

    protected override void SuperDestroy()
    {
        base.SuperDestroy();
    }

    protected override void OnFinishLoading()
    {
        base.OnFinishLoading();
        HideAds();
    }

    protected void Initialize()
    {
        // Computed once during awake; the start button uses this cached value rather than checking
        // again on click.
        isFirstLogToday = IsFirstLogToday();
        mOthers = WJUtils.FindGameObjectByName(mCenter, "Others");
        mUIManager = WJUtils.FindGameObjectByName(mCenter,"UI");
        GameObject startButton = WJUtils.FindGameObjectByName(mUIManager,"button_start"); 
		UIButton button = startButton.AddComponent<UIButton>();
        startButton.AddComponent<BoxCollider>().size = new Vector3(startButton.GetComponent<UISprite>().width,startButton.GetComponent<UISprite>().height);
        button.onClick.Add(new EventDelegate(() =>
        {
            GameProgressDate.Instance.ClickPlayRunMainScene();
            Common.PlaySoundEffect("Common:button");
            WJUtils.HideMoreGameButton();
            Debug.Log("<color=yellow>isFirstLogToday     ===== </color>" + isFirstLogToday);
            if(isFirstLogToday)
            {
                GotoScene(PageNumber.P040.ToString());
            }
            else
            {
                GotoScene(PageNumber.P051.ToString());
            }
        }));
       
		GameObject mBall = WJUtils.FindGameObjectByName(WJUtils.FindGameObjectByName(mOthers,"bg_ball"),"ball");
        Vector3 beginPos = mBall.transform.localPosition;
        mBall.AddComponent<UIButton>().onClick.Add(new EventDelegate(()=>{
            // Plays the sound only when it is not already playing, so fast repeated taps do not
            // stack copies.
            if(Common.IsPlaySoundEffect("P050:click_ball") == false)
            {
                Common.PlaySoundEffect("P050:click_ball");
            }
            // Stopping first makes each tap restart the animation from its beginning instead of
            // continuing it.
            if(mBall.GetComponent<Animation>().isPlaying)
            {
                mBall.GetComponent<Animation>().Stop();
            }
            mBall.GetComponent<Animation>().Play();
        }));
	
		GameObject mBottle = WJUtils.FindGameObjectByName(mOthers,"bg_bottle");
        mBottle.AddComponent<UIButton>().onClick.Add(new EventDelegate(()=>{
            if(Common.IsPlaySoundEffect("P050:click_milkbottle") == false)
            {
                Common.PlaySoundEffect("P050:click_milkbottle");
            }
            // Killing the running tween and resetting the scale keeps repeated taps from
            // compounding. The two yoyo loops shrink the bottle to 0.95 and back over 1 second in
            // total.
            mBottle.transform.DOKill();
            mBottle.transform.localScale = Vector3.one;
            mBottle.transform.DOScale(Vector3.one*0.95f,0.5f).SetLoops(2,LoopType.Yoyo);
        }));

		GameObject panda = WJUtils.FindGameObjectByName(mCenter,"panda");
        panda.AddComponent<BoxCollider>().size = panda.GetComponent<UITexture>().localSize;
        UIButton pandaButton = panda.AddComponent<UIButton>();
        pandaButton.onClick.Add(new EventDelegate(()=>{
            if(Common.IsPlaySoundEffect("P050:click_baby") == false)
            {
                Common.PlaySoundEffect("P050:click_baby");
            }
        }));
    }

    protected void GameStart()
    {
        HideAds();
        //--------- logo  begin ---------------
		GameObject logoLabel = WJUtils.FindGameObjectByName(mOthers,"text_video_ads");
        Vector3 endlogoPos = logoLabel.transform.localPosition;
        // The title starts 200 units above the top anchor and drops into place after 0.5 s.
        // Ease.OutBack with overshoot 2 makes it bounce past its target; the title sound fires
        // when the tween begins playing.
        logoLabel.transform.localPosition = new Vector3(endlogoPos.x,mTop.transform.localPosition.y + 200);
		logoLabel.transform.DOLocalMove(endlogoPos,1).SetDelay(0.5f).OnPlay(()=>{Common.PlaySoundEffect("P050:title");}).SetEase(Ease.OutBack, 2);
        logoLabel.AddComponent<BoxCollider>().size = logoLabel.GetComponent<UITexture>().localSize;
        logoLabel.AddComponent<UIButton>().onClick.Add(new EventDelegate(()=>{
            if(Common.IsPlaySoundEffect("P050:click_title") == false)
            {
                Common.PlaySoundEffect("P050:click_title");
            }
        }));

        //--------- logo  end ---------------
		GameObject mPandaMomButotn = WJUtils.FindGameObjectByName(mCenter,"panda_mama");
		UIButton button = mPandaMomButotn.AddComponent<UIButton>();
		mPandaMomButotn.AddComponent<BoxCollider>().size = mPandaMomButotn.GetComponent<UITexture>().localSize;
        button.onClick.Add(new EventDelegate(() =>
        {
			Debug.Log("mPandaMomButotn.onClick ");
			if(Common.IsPlaySoundEffect("P050:click_mama") == false)
			{
				Common.PlaySoundEffect("P050:click_mama");
			}
        }));
	
        Vector3 basePos = mPandaMomButotn.transform.localPosition;
		// The mother panda starts 430 units left of the left anchor and slides linearly to her
		// layout position after a 1 second delay.
		mPandaMomButotn.transform.localPosition = new Vector3(mLeft.transform.localPosition.x-430, basePos.y);
		mPandaMomButotn.transform.DOLocalMove(basePos,1).SetDelay(1).SetEase(Ease.Linear);
    }

    private bool IsFirstLogToday()
    {
        // A saved sign date other than today clears the ran-today flag, so the first visit of a
        // new day always returns true. Otherwise the result is true until P040Scene sets the flag.
        if (SignInContaiter.mSignInfo.mTime != DateTime.Today)
            GameProgressDate.Instance.DisenableRunSignSceneToday();
        if (GameProgressDate.Instance.IsRunnedSignSceneToday())
            return false;
        return true;
    }
    
    public static void ChangeDays()
    {
        // Year 1970 marks a record with no sign-in yet, the same test the mSignInfo getter uses;
        // the first sign-in saves a streak of 1. Month and day are written without zero padding.
        if (SignInContaiter.mSignInfo.mTime.Year == 1970)
        {
            GameProgressDate.Instance.SaveSignInfo(DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day + "_" + 1);
        }
        else if (DateTime.Today == SignInContaiter.mSignInfo.mTime.AddDays(1))
        {
            // For a sign-in on the day after the saved date, the streak grows by one and wraps at
            // 7. For example, a saved count of 3 becomes 4, and 6 becomes 0.
            int changeDay = (SignInContaiter.mSignInfo.mSignTimes + 1) % 7;
            GameProgressDate.Instance.SaveSignInfo(DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day + "_" + changeDay);
            Debug.Log("<color=#00ffff>ChangeDays ===== true   ======   </color>" + DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day + "_" + changeDay);
        }
        else
        {
            // Any other saved date, whether older than yesterday or today itself, saves a count of
            // 0.
            GameProgressDate.Instance.SaveSignInfo(DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day + "_" + 0);
            Debug.Log("<color=yellow>ChangeDays ===== false   ======  </color>" + DateTime.Today.Year + "/" + DateTime.Today.Month + "/" + DateTime.Today.Day + "_" + 0);
        }
    }

}
