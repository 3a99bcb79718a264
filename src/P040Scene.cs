/*
 * Runs the daily check-in screen. It builds the seven-day board through SignInContaiter and wires
 * a plain collect button plus a doubled one that needs a reward video first. It also raises the
 * panda into view. Both buttons end in SignInContaiter.OnButtonClicked, which grants the coins and
 * later raises onButtonClick; this scene handles that by moving to P051. InitParticles runs after
 * Initialize and attaches the "FiveStarPs" effects that OnButtonClicked later finds by name under
 * each button.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class P040Scene : PBaseScene
{
	private DateTime mNowDay;
	private DayOfWeek mNowDayOfWeek;

	private GameObject mSignDaysContaiter;
	private SignInContaiter mSignContaiter;

	private GameObject mCollect;
	private GameObject mOthers;
	private GameObject mGetFreeGo;

	private UILabel mGetFreeLabel;
	private UILabel mGotRewardLabel;
	private ParticleSystem fiveStarPs;

	private GameObject fingerTip;
	private FingerTip mFingerTip;
	protected override PageNumber GetPageNum() { return PageNumber.P040; }

	protected override void SuperAwake()
    {
        base.SuperAwake();
        Initialize();
        InitParticles();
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

	private void Initialize()
    {
        // The tip is created and named "FingerTip" before InitSignDays, because SignToday and
        // OnButtonClicked look it up by that name.
        fingerTip = WJUtils.InstantiatePrefab("UI/Prefab/FingerTip",mCenter);
        fingerTip.name = "FingerTip";
        FingerTip.Generate(fingerTip,"HandClick",false,3,false);
        mFingerTip = fingerTip.GetComponent<FingerTip>();

		mSignDaysContaiter = WJUtils.FindGameObjectByName(mCenter,"SignDaysContaiter");
        mSignContaiter = mSignDaysContaiter.GetComponent<SignInContaiter>();
        mSignContaiter.InitSignDays();
        // SignInContaiter raises this 3 seconds after a reward is granted, which leaves the
        // check-in scene.
        mSignContaiter.onButtonClick += GotoHome;

		mOthers = WJUtils.FindGameObjectByName(mCenter,"Others");
        // Everything under "Others" starts hidden; GameStart turns back on only the buttons, hands
        // and panda.
        foreach(Transform o in mOthers.transform)
        {
            o.gameObject.SetActive(false);
        }

		mCollect = WJUtils.FindGameObjectByName(mOthers,"button_collect");
        UIButton mCollectButton = mCollect.AddComponent<UIButton>();
        // Without a collider the UIButton gets no clicks, so one sized to the sprite's width and
        // height is added when absent.
        if(mCollect.GetComponent<BoxCollider>() == null)
        {
			mCollect.AddComponent<BoxCollider>().size = new Vector3(mCollect.GetComponent<UISprite>().width,mCollect.GetComponent<UISprite>().height);
        }
        
        mCollectButton.onClick.Add(new EventDelegate(()=>{
            // Turning off the collider blocks a second tap here; OnButtonClicked also ignores any
            // click after the first.
            mCollectButton.GetComponent<BoxCollider>().enabled = false;
			Common.PlaySoundEffect("Common:button");
            mSignContaiter.OnButtonClicked();
        }));
    
		mGetFreeGo = WJUtils.FindGameObjectByNameInAllChildren(mOthers,"button_collect_double");
        UIButton mGetFreeButton = mGetFreeGo.AddComponent<UIButton>();
        mGetFreeLabel = WJUtils.FindComponent<UILabel>(mGetFreeButton.gameObject,"text");
        mGotRewardLabel = WJUtils.FindComponent<UILabel>(mGetFreeButton.gameObject,"text_2");
        mGetFreeLabel.gameObject.SetActive(true);
        mGotRewardLabel.gameObject.SetActive(false);
        if(mGetFreeButton != null)
        {
            if(mGetFreeButton.GetComponent<BoxCollider>() == null)
            {
                mGetFreeButton.gameObject.AddComponent<BoxCollider>().size = new Vector3(mGetFreeButton.GetComponent<UISprite>().width,mGetFreeButton.GetComponent<UISprite>().height);
            }
            mGetFreeButton.onClick.Add(new EventDelegate(()=>{
                Common.PlaySoundEffect("Common:button");
                // Runs after the video: it swaps the label to "text_2" and, half a second later,
                // calls DelayClickDouble by name, which grants the doubled reward.
                GameUtils.PlayGetFreeRewardVideo(string.Empty,()=>{
                    mGetFreeLabel.gameObject.SetActive(false);
                    mGotRewardLabel.gameObject.SetActive(true);
                    this.Invoke("DelayClickDouble",0.5f);
                });
            }));
        }
		
		UILabel text = WJUtils.FindGameObjectByName(mCollect,"text").GetComponent<UILabel>();
		text.text = "直接领取";
    }

	protected void DelayClickDouble()
    {
        mSignContaiter.OnButtonClicked(true);
    }

	private void InitParticles()
    {
		// Both calls give their effect the same name and a -90 degree X rotation. The field keeps
		// only the second one, so each button's effect is later found by name under that button.
		fiveStarPs = Common.ShowParticles("Particles/p040/fivestar_p040",WJUtils.FindGameObjectByName(mOthers,"button_collect"),-1,false);
        fiveStarPs.gameObject.name = "FiveStarPs";
        fiveStarPs.transform.localEulerAngles = new Vector3(-90,0,0);

		fiveStarPs = Common.ShowParticles("Particles/p040/fivestar_p040",WJUtils.FindGameObjectByName(mOthers,"button_collect_double"),-1,false);
        fiveStarPs.gameObject.name = "FiveStarPs";
        fiveStarPs.transform.localEulerAngles = new Vector3(-90,0,0);
    }

	protected void GameStart()
    {
		// Records that the check-in scene ran today, which P050Scene.IsFirstLogToday reads to skip
		// this scene on later visits.
		GameProgressDate.Instance.RunSignSceneToday();
		
		Common.PlaySoundEffect("P040:baby_mama");
		Common.PlaySoundEffect("P040:vo-girl-come-back-everday-and-get-more-coins");
        mCollect.SetActive(true);
		mGetFreeGo.gameObject.SetActive(true);
        WJUtils.FindGameObjectByName(mOthers,"panda_hand_four_left").SetActive(true);
        WJUtils.FindGameObjectByName(mOthers,"panda_hand_four_right").SetActive(true);

		GameObject panda = WJUtils.FindGameObjectByName(mOthers,"panda");
        panda.SetActive(true);
        Vector3 endPos = panda.transform.localPosition;
        // The panda starts 200 units below its layout position and rises back to it over 1 second.
        panda.transform.localPosition = endPos - new Vector3(0, 200, 0);
        panda.transform.DOLocalMoveY(endPos.y, 1);
	}

	protected void GotoHome()
    {
        GotoScene(PageNumber.P051.ToString());
	}
}
