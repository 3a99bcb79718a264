/*
 * Shows a reward popup that counts a coin number up from zero and offers to double it through a
 * rewarded video. Create instantiates it under the center anchor, and SuperAwake fades in, freezes
 * three Spine animations and lifts three corner panels. OnBeginShow schedules the animations, and
 * AniFrontShow lets Update drive UpdateNumber. The first finish reveals the double button. A
 * granted video doubles the target and the duration and resumes counting. The second finish
 * credits coins and plays the end animations that lead to DelayGoToHome. OnHidedOver restores
 * panel depths and removes the video handlers.
 */
using UnityEngine;
using Spine.Unity;

public class RewardDoubleDialog : PopupBoxBase
{
	/// <summary>
	/// //ani_front   ani_frame
	/// </summary>
	protected SkeletonAnimation aniFront;

	protected SkeletonAnimation aniFrame;

	/// <summary>
	/// Spine animation under aniLayer/ani_double; when its aniStart ends, touches on the double
	/// button are enabled.
	/// </summary>
	protected SkeletonAnimation aniDouble;

	protected UILabel aniFrameNum;

	/// <summary>
	/// Parent ani_double object that acts as the double button. It is hidden until the first count
	/// finishes, and SetButtonBoxEnable toggles its BoxCollider.
	/// </summary>
	protected GameObject mTouchDoubleGo;

	protected GameObject mUIRoot;

	protected UIButton mNextBtn;

	protected PBaseScene mPbase;

	/// <summary>
	/// Amount the label counts to. OnNotityGetFree doubles it in place, so after a granted video it
	/// holds twice the value passed to SetNumber.
	/// </summary>
	protected int mNumber;

	/// <summary>
	/// Reward video key; OnNotityGetFree and OnNotityGetFreeClose ignore callbacks that carry any
	/// other key.
	/// </summary>
	protected string mGetFreeKey = "_DoubleScore_";

	/// <summary>
	/// 第一次启动滚动数字的时间   
	/// </summary>
	public float configWaitTimeStartAddFristNumber = 0.5f;

	/// <summary>
	/// 滚动数字配置总时间
	/// </summary>
	public float configAddNumberTime = 1f;

	/// <summary>
	/// True while UpdateNumber advances the count. It also makes OnTouchGetFreeBegin return early,
	/// so a video cannot start mid-count.
	/// </summary>
	protected bool startUpdateTime;

	/// <summary>
	/// Seconds the current count takes. It starts equal to configAddNumberTime, and
	/// UpdateNumberFinish compares the two to tell the first count from the doubled one.
	/// </summary>
	protected float inverTotalTime;

	/// <summary>
	/// Elapsed counting time. It is never reset, so the doubled count resumes from where the first
	/// one stopped.
	/// </summary>
	protected float checkTime;

	protected bool isFinish;

	/// <summary>
	/// Whether ads were visible when the popup opened; OnHidedOver shows them again only in that
	/// case.
	/// </summary>
	protected bool mIsAdsVisible;

	protected GameObject mHomeBtnGo;

	protected GameObject mLevelBox;

	protected GameObject mGoldBox;

	protected GameObject mStoreBtnGo;


	/// <summary>
	/// Panel depths saved by Init before SetOtherUIPanel overwrites them, and restored by
	/// OnHidedOver.
	/// </summary>
	protected int mHomeBtnPanelSort;

	protected int mLevelBoxPanelSort;

	protected int mGoldBoxPanelSort;

	protected int mStoreBtnPanelSort;

	/// <summary>
	/// Set once a matching video has granted its reward; the close callback resumes counting only
	/// when it is set.
	/// </summary>
	protected bool isPlayGetFreeReward;

	public static void ShowRewardDoubleDialog(int num)
	{
		var go = Create("UI/Prefab/RewardPopup");
		go.SetNumber(num);
	}

	public static RewardDoubleDialog Create(string prefabName)
	{
		GameObject parent = GameObject.Find("UI Root/Screen_Center");
		GameObject gameObject = WJUtils.InstantiatePrefab(prefabName, parent);
		// The component is added when the prefab lacks it, so the final lookup finds one on the
		// instantiated object.
		if (gameObject.GetComponent<RewardDoubleDialog>() == null)
		{
			gameObject.AddComponent<RewardDoubleDialog>();
		}
		return gameObject.GetComponent<RewardDoubleDialog>();
	}

	protected override void SuperAwake()
	{
		base.SuperAwake();
		// Show is handed to the fade's callback instead of being called here, so OnBeginShow and
		// the count start wait on that callback.
		ScreenFade.ShowScreenFade(Color.black, 1f, delegate
		{
			this.Show(null, PopupBoxBase.PopupMode.None);
		}, null, 100f);
		// Counting time begins as the configured value; UpdateNumberFinish later treats equality
		// with configAddNumberTime as the first count.
		this.inverTotalTime = this.configAddNumberTime;

		mIsAdsVisible = WJUtils.IsAdsVisible();

		Init();
	}

	protected override void SuperStart()
	{
		base.SuperStart();
	}

	protected void Update()
	{
		this.UpdateNumber();
	}

	protected void Init()
	{
		mUIRoot = GameObject.Find("UI Root");

		this.mPbase = GameObject.Find("PBase").GetComponent<PBaseScene>();
		this.aniFront = WJUtils.FindComponent<SkeletonAnimation>(base.gameObject, "ani_front");
		// All three animations start frozen at timeScale 0 and are released by AniFrameShow and
		// AniFrontShow.
		this.aniFront.timeScale = 0f;
		this.aniFront.AnimationState.Complete += this.OnAniFrontComplete;
		this.aniFrame = WJUtils.FindComponent<SkeletonAnimation>(base.gameObject, "ani_frame");
		this.aniFrame.timeScale = 0f;
		this.aniFrame.AnimationState.Complete += this.OnAniFrameComplete;
		this.aniDouble = base.transform.Find("aniLayer/ani_double/ani_double").GetComponent<SkeletonAnimation>();
		this.aniDouble.timeScale = 0f;
		this.aniDouble.AnimationState.Complete += this.OnAniDoubleComplete;
		this.aniFrameNum = WJUtils.FindComponent<UILabel>(this.aniFrame.gameObject, "num");
		// The label starts at 0 and hidden; OnAniFrameComplete shows it when the frame's aniStart
		// ends.
		this.aniFrameNum.text = string.Empty + 0;
		this.aniFrameNum.gameObject.SetActive(false);
		GameObject bottomRight = WJUtils.FindGameObjectByName(base.gameObject, "bottomRight");
		UISprite nextSprite = WJUtils.FindComponent<UISprite>(bottomRight, "next");
		this.mNextBtn = nextSprite.GetComponent<UIButton>();
		// When the next sprite has no UIButton, one is added together with a BoxCollider sized to
		// the sprite so it can take clicks. SetButtonBoxEnable later toggles that collider.
		if (this.mNextBtn == null)
		{
			this.mNextBtn = nextSprite.gameObject.AddComponent<UIButton>();
			if (this.mNextBtn.GetComponent<BoxCollider>() == null)
			{
				this.mNextBtn.gameObject.AddComponent<BoxCollider>();
			}
			this.mNextBtn.GetComponent<BoxCollider>().size = nextSprite.localSize;
		}
		this.mNextBtn.onClick.Add(new EventDelegate(delegate ()
		{
			this.OnClickNextBtn();
		}));

		mTouchDoubleGo = WJUtils.FindGameObjectByName(WJUtils.FindGameObjectByName(base.gameObject, "aniLayer"), "ani_double");
		mTouchDoubleGo.gameObject.SetActive(false);

		// Subscribed here and removed again in OnHidedOver.
		WJUtils.OnGetFreeRewardVideoCallback += OnNotityGetFree;
		WJUtils.OnGetFreeRewardVideoClose += OnNotityGetFreeClose;

		mHomeBtnGo = WJUtils.FindGameObjectByNameInAllChildren(mUIRoot, "HomeButton");
		// Each panel's depth is saved before SetOtherUIPanel overwrites it. A panel that is not
		// found is skipped here, and DefaultOtherUIPanel skips it too.
		if (mHomeBtnGo != null)
		{
			mHomeBtnPanelSort = mHomeBtnGo.GetComponent<UIPanel>().depth;
			SetOtherUIPanel(mHomeBtnGo);
		}

		mGoldBox = WJUtils.FindGameObjectByNameInAllChildren(mUIRoot, "GoldBox");
		if (mGoldBox != null)
		{
			mGoldBoxPanelSort = mGoldBox.GetComponent<UIPanel>().depth;
			SetOtherUIPanel(mGoldBox);
		}

		mLevelBox = WJUtils.FindGameObjectByNameInAllChildren(mUIRoot, "LevelBox");
		if (mLevelBox != null)
		{
			mLevelBoxPanelSort = mLevelBox.GetComponent<UIPanel>().depth;
			SetOtherUIPanel(mLevelBox);
		}
	}

	protected void SetOtherUIPanel(GameObject go)
	{
		UIPanel panel = go.GetComponent<UIPanel>();
		// Depth 30 with sorting order 10; DefaultOtherUIPanel reverses this with the saved depth
		// and order 0.
		panel.depth = 30;
		panel.useSortingOrder = true;
		panel.sortingOrder = 10;
	}

	protected void DefaultOtherUIPanel(GameObject go, int depth)
	{
		if (go != null)
		{
			UIPanel panel = go.GetComponent<UIPanel>();
			panel.depth = depth;
			panel.useSortingOrder = false;
			panel.sortingOrder = 0;
		}
	}

	protected void OnClickNextBtn()
	{
		Common.PlaySoundEffect("Common:button");
		Debug.Log("<color=yellow> OnClickNextBtn   #############################  </color>");
		//关闭UI按钮点击事件
		if (mNextBtn.GetComponent<UIButton>() != null)
		{
			// Disabled first, so a second tap cannot schedule DelayGoToHome again.
			mNextBtn.GetComponent<UIButton>().enabled = false;
		}

		mPbase.SetSceneTouchEnable(false);

		SetButtonBoxEnable(false);

		// Leaves after half a second. The same exit also follows the frame's aniEnd, with a 0.25
		// second delay.
		Invoke("DelayGoToHome",0.5f);
	}

	public void PopStart()
	{
		// With the default 0.5 second wait, the frame starts at 0.45 seconds; the front animation,
		// the double animation and the counting start at 0.5 seconds.
		this.Invoke("AniFrameShow", this.configWaitTimeStartAddFristNumber * 0.9f);
		this.Invoke("AniFrontShow", this.configWaitTimeStartAddFristNumber);
		EffectPause();
	}

	public void AniFrameShow()
	{
		this.aniFrame.timeScale = 1f;

		Common.PlaySoundEffect("P021:01");
		Common.PlaySoundEffect("P021:02");
	}

	public void AniFrontShow()
	{
		this.aniFront.timeScale = 1f;

		this.aniDouble.timeScale = 1f;
		this.aniDouble.gameObject.SetActive(true);

		this.startUpdateTime = true;
	}

	public void OnAniFrontComplete(Spine.TrackEntry track)
	{
		if (this.aniFront != null)
		{
			// aniStart chains into a looping aniIdle, and aniEnd hides the number label.
			if (track.Animation.Name == "aniStart")
			{
				this.aniFront.state.AddAnimation(0, "aniIdle", true, 0f);
			}
			else if (track.Animation.Name == "aniEnd")
			{
				this.aniFrameNum.gameObject.SetActive(false);
			}
		}
	}

	public void OnAniFrameComplete(Spine.TrackEntry track)
	{
		if (this.aniFrame != null)
		{
			if (track.Animation.Name == "aniStart")
			{
				this.aniFrameNum.gameObject.SetActive(true);
				this.aniFrame.state.AddAnimation(0, "aniIdle", true, 0f);
			}
			else if (track.Animation.Name == "aniEnd")
			{
				// The end of the frame's aniEnd is the exit after a doubled reward: touches stop
				// and DelayGoToHome runs 0.25 seconds later.
				this.mPbase.SetSceneTouchEnable(false);
				this.Invoke("DelayGoToHome", 0.25f);
			}
		}
	}

	public void OnAniDoubleComplete(Spine.TrackEntry track)
	{
		if (this.aniDouble != null)
		{
			if (track.Animation.Name == "aniStart")
			{
				this.aniDouble.state.AddAnimation(0, "aniIdle", true, 0f);

				// The touch handler is attached only after the double animation's intro ends.
				// mTouchDoubleGo itself stays hidden until the first count finishes.
				if (mTouchDoubleGo.GetComponent<NGUIEventDelegate>() == null)
					mTouchDoubleGo.AddComponent<NGUIEventDelegate>();
				mTouchDoubleGo.GetComponent<NGUIEventDelegate>().OnTouchBegin += OnTouchGetFreeBegin;
			}
			else if (track.Animation.Name == "aniEnd")
			{
				WJUtils.FindGameObjectByNameInAllChildren(aniDouble.gameObject, "Panel").SetActive(false);
			}
		}
	}

	public void SetNumber(int num)
	{
		this.mNumber = num;
	}

	public void UpdateNumber()
	{
		if (!this.startUpdateTime)
		{
			return;
		}
		this.checkTime += Time.deltaTime;
		if(checkTime >= inverTotalTime)
		{
			// Clamping makes the last frame show exactly mNumber.
			checkTime = inverTotalTime;
			isFinish = true;
		}
		// Example: mNumber 100, inverTotalTime 1 and checkTime 0.5 show 50. After doubling,
		// mNumber is 200 and inverTotalTime is 2 while checkTime is still 1. The label therefore
		// resumes at 100 and reaches 200 after one more second.
		int num = (int)(this.checkTime / this.inverTotalTime * this.mNumber);		
		this.aniFrameNum.text = string.Format("{0:G}", num);
		if (isFinish)
		{
			this.startUpdateTime = false;
			UpdateNumberFinish();
		}
	}

	public void UpdateNumberFinish()
	{
		Debug.Log("<color=yellow>   UpdateNumberFinish   @@@@@@@@@@@@@@@@@@@@@@@@@@@   </color>"+ inverTotalTime  + "                "+ configAddNumberTime );
		// Equal times mean no doubling has happened yet, so only the double button appears and the
		// dialog waits. Otherwise the doubled count has just finished.
		if(inverTotalTime == configAddNumberTime)
		{
			mTouchDoubleGo.SetActive(true);
			
		}
		else
		{
			// mNumber was doubled, so half of it is the value originally set; for example, 200 / 2
			// credits 100.
			Singleton<GameProgressDate>.Instance.ChangeCoins(mNumber / 2);			

			aniFront.state.SetAnimation(0, "aniEnd", false);
			aniFrame.state.SetAnimation(0, "aniEnd", false);

			Common.PlaySoundEffect("P021:03");
		}
	}

	protected override void OnBeginShow()
	{
		base.OnBeginShow();
		WJUtils.HideAds();
		this.PopStart();
	}

	protected override void OnHidedOver()
	{
		base.OnHidedOver();

		if (mIsAdsVisible)
		{
			Common.ShowAdsLastPos();
		}

		DefaultOtherUIPanel(mHomeBtnGo, mHomeBtnPanelSort);
		DefaultOtherUIPanel(mGoldBox, mGoldBoxPanelSort);
		DefaultOtherUIPanel(mLevelBox, mLevelBoxPanelSort);

		WJUtils.OnGetFreeRewardVideoCallback -= OnNotityGetFree;
		WJUtils.OnGetFreeRewardVideoClose -= OnNotityGetFreeClose;
	}


	protected void EffectPause()
	{
		WJSound2D.StopAllEffect();
	}

	/// <summary>
	/// isFinish is reset as well, because otherwise UpdateNumber would stop again on its first
	/// frame.
	/// </summary>
	protected void DelayEnableStartUpdateTime()
	{
		startUpdateTime = true;
		isFinish = false;
	}

	protected void DelayGoToHome()
	{
		Hide(null, true);

		mPbase.JumpScene("P051");
	}

	protected void OnTouchGetFreeBegin(NGUIEventDelegate sender)
	{
		Debug.Log("<color=yellow>  OnTouchGetFreeBegin    @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@  </color>");
		Common.PlaySoundEffect("Common:button");
		// Taps are ignored while the number is counting.
		if (startUpdateTime)
			return;
		// When no video is ready, a tips popup is raised to depth 31 with sorting order 10, one
		// depth above the panels lifted by SetOtherUIPanel.
		if (WJUtils.IsGetFreeRewardVideoReady(false, string.Empty))
		{
			WJUtils.PlayGetFreeRewardVideo(mGetFreeKey, true, null);
		}
		else
		{
			ConnectTips tips = ConnectTips.Create("UI/Prefab/Tips", "Tips_1");
			if (tips.GetComponent<UIPanel>() != null)
			{
				tips.GetComponent<UIPanel>().depth = 31;
				tips.GetComponent<UIPanel>().useSortingOrder = true;
				tips.GetComponent<UIPanel>().sortingOrder = 10;
			}
		}
	}

	protected void OnNotityGetFree(string _getFreeKey, int reward)
	{
		// Only the matching key counts, and only while it reports unlocked. Doubling both the
		// total and the amount keeps the counting rate the same, for example 100 per second before
		// and 200 over 2 seconds after.
		if (mGetFreeKey == _getFreeKey && WJUtils.IsGetFreeUnlocked(_getFreeKey))
		{
			Debug.Log(" 获取GetFree奖励    ！！！！！！！！！！！！！！！！！！！！！！  ");
			this.inverTotalTime = this.inverTotalTime * 2;
			this.mNumber = this.mNumber * 2;
			isPlayGetFreeReward = true;

		}
	}

	protected void OnNotityGetFreeClose(string _getFreeKey, int reward)
	{
		if (mGetFreeKey == _getFreeKey && WJUtils.IsGetFreeUnlocked(_getFreeKey))
		{
			Debug.Log(" GetFree广告点击关闭    ！！！！！！！！！！！！！！！！！！！！！！  ");
			if (isPlayGetFreeReward)//注意点击关闭后如果skip导致不执行领取奖励
			{
				// Locks the buttons, hides the double button, disables scene touches and resumes
				// counting. UpdateNumberFinish then takes the doubled branch, because
				// inverTotalTime no longer equals the configured time.
				BoxCollider collider = mTouchDoubleGo.GetComponent<BoxCollider>();
				if (collider != null)
				{
					collider.enabled = false;
				}
				//关闭UI按钮点击事件
				SetButtonBoxEnable(false);
				mTouchDoubleGo.gameObject.SetActive(false);
				mPbase.SetSceneTouchEnable(false);
				DelayEnableStartUpdateTime();
				Common.PlaySoundEffect("P021:04");
				Common.PlaySoundEffect("P021:05");
			}
		}
		else
		{
			Debug.Log("  中途GetFree广告点击关闭   不执行自动跳转    ！！！！！！！！！！！！！！！！！！！！！！  ");
		}
	}

	protected void SetButtonBoxEnable( bool _enable )
	{
		Debug.Log("<color=yyellow>  SetButtonBoxEnable  $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$  </color>");
		// Expects both the next button and the double button to carry a BoxCollider. Init adds one
		// to the next button only when it also had to add the UIButton.
		mNextBtn.GetComponent<BoxCollider>().enabled = _enable;
		mNextBtn.GetComponent<UIButton>().enabled = _enable;
		mTouchDoubleGo.GetComponent<BoxCollider>().enabled = _enable;
		// HomeButton may be missing (Init allows null).
		if (mHomeBtnGo != null)
		{
			mHomeBtnGo.GetComponentInChildren<UIButton>().gameObject.GetComponent<BoxCollider>().enabled = _enable;
		}

	}
}
