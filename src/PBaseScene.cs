using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;


public abstract class PBaseScene : MonoBehaviour {

	public delegate void ActiveFinished();
	public delegate void CallBack();

	protected Snapshot 			mSnapshot;
	protected GameObject  		mSnapshotWaterMark;
	protected UIPanel 			mEventMask;
	protected GameObject		mGameMenu;		// 游戏菜单
	protected Common.AdsPosition		mAdPos;
    protected UIAnchor          mAdsReferenceAnchor;    // 参考Anchor
    protected GameObject        mGameEndEffect;
    protected GameObject        mGoldBox;
    protected GameObject        mLevelBox;
    protected GameObject        mHomeButton;
    protected GameObject        mStoreButton;
    private const string _get_free_key = "_getfreepanel_";

    protected GameObject        mUIRoot;
    protected GameObject        mBottomLeft;
    protected GameObject        mBottomRight;
    protected GameObject        mTopRight;
    protected GameObject        mCenter;
    protected GameObject        mLeft;
    protected GameObject        mTop;
    protected GameObject        mBottom;
    protected GameObject        mRight;
    protected GameObject        mTopLeft;
    protected bool needShow = false;

	protected abstract PageNumber GetPageNum();

    void Awake() {
        UnityEngine.Debug.Log("<color=yellow>  WJUtils.IsUseNewAndroidAdRule()  ###################################  </color>" + WJUtils.IsUseNewAndroidAdRule());

        if (WJUtils.IsUseNewAndroidAdRule() && WJUtils.GetChannelName() != "HUAWEI") {
            SetOppoOrVivoNewRule();
        }

        InvokeRepeating("CheckIapDisabled", 0.1f, 0.2f);

		SuperAwake ();
	}

    void CheckIapDisabled() {
    }

    public void SetOppoOrVivoNewRule() {
        UnityEngine.Debug.Log("<color=yellow>  SetOppoOrVivoNewRule  *****************************  </color>");
        UnityEngine.Debug.Log("WJUtils.IsNetworkAvailable()" + WJUtils.IsNetworkAvailable());
        if (WJUtils.IsNetworkAvailable()) {
            WJUtils.SetIapDisabled(false);
            WJUtils.SetAdsRemoved(false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"WashingMachine"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"ClosetCleanup"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"CarWash"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"LemonSnack"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"BambooTreat"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"FloorBuffer"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"ElephantShower"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"VacuumCleaner"}).IapId, true);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"MilkDrink"}).IapId, true);
        } else {
            WJUtils.SetIapDisabled(false);
            WJUtils.SetAdsRemoved(false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"WashingMachine"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"ClosetCleanup"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"CarWash"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"LemonSnack"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"BambooTreat"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"FloorBuffer"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"ElephantShower"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"VacuumCleaner"}).IapId, false);
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(new object[]{"MilkDrink"}).IapId, false);
        }
    }

    void Start () {
		SuperStart ();

        switch (GetPageNum()) {
        case PageNumber.P040:
        case PageNumber.P051:
        case PageNumber.P050:
            // 菜单页
            WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:000"}).Name);
            break;
        case PageNumber.P001:
        case PageNumber.P003:
        case PageNumber.P004:
        case PageNumber.P023:
        case PageNumber.P071_001:
        case PageNumber.P071_004:
            WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:001"}).Name);
            break;
        case PageNumber.P002:
        case PageNumber.P005:
        case PageNumber.P006:
        case PageNumber.P053:
        case PageNumber.P071_005:
            WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:002"}).Name);
            break;
        case PageNumber.P007:
        case PageNumber.P012:
        case PageNumber.P013:
        case PageNumber.P071_007:
        case PageNumber.P071_013:
            WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:003"}).Name);
            break;
        case PageNumber.P008:
        case PageNumber.P009:
        case PageNumber.P010:
        case PageNumber.P011:
            WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:004"}).Name);
            break;
        case PageNumber.P014:
        case PageNumber.P015:
        case PageNumber.P016:
        case PageNumber.P017:
        case PageNumber.P071_014:
        case PageNumber.P071_015:
        case PageNumber.P071_017:
            WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:005"}).Name);
            break;
        case PageNumber.P018:
        case PageNumber.P019:
        case PageNumber.P020:
        case PageNumber.P022:
        case PageNumber.P071_018:
            WJSound2D.PlayBackgroundMusic(SoundTemplate.Tem(new object[]{"BGM:006"}).Name);
            break;
        }
    }

	void OnDestroy () {
		SuperDestroy ();
        WJSound2D.StopAllEffect ();
	}

    protected virtual void SuperAwake() {
        InitAnchor();
        CloseTheMultiTouch();
		AutoInitSnapShot();
		AutoInitSnapShotWatermark();
		AutoInitEventMask();
        AutoInitTopAnchor();
        AutoInitGoldBox();
        AutoInitGameEndEffect();
        AutoInitHomeButton();
        AutoInitStoreButton();
        AutoInitLevelBox();
        if (GetPageNum() == PageNumber.P051 || GetPageNum() == PageNumber.P050) {
            mHomeButton.SetActive(false);
        } else {
            mHomeButton.SetActive(true);
        }
        if (GetPageNum() == PageNumber.P050) {
            mGoldBox.SetActive(false); 
            mLevelBox.SetActive(false);
        } else {
            mGoldBox.SetActive(true); 
            mLevelBox.SetActive(true);
        }
        if (mUIRoot.GetComponent<UIRootCamera>() == null) {
            mUIRoot.AddComponent<UIRootCamera>();
        }
		WJUtils.OnGetFreeRewardVideoClose	+= OnNotityGetFree;
		WJUtils.OnGetFreeRewardVideoCallback	+= OnNotityGetFreeRewardVideoCallback;
		Store.OnStorePurchasedCallback	+= OnNotityPurchased;
    }
	protected virtual void SuperStart () {
		ShowAds ();
		InvokeRepeating("OnIsLoadingCheck", 0.1f, 0.1f);
        CancelInvoke("RefreshStoreButton");
        InvokeRepeating("RefreshStoreButton", 0.1f, 0.1f);
        UICamera.mainCamera.nearClipPlane = -10;
        UICamera.mainCamera.farClipPlane = 10;

        PlayerLevel.Instance.IsPopLevelUp = true;
	}

	// 完成加载时执行函数
	protected virtual void OnFinishLoading () {

	}

	protected virtual void SuperDestroy () {
		Store.OnStorePurchasedCallback	-= OnNotityPurchased;
		WJUtils.OnGetFreeRewardVideoClose	-= OnNotityGetFree;
		WJUtils.OnGetFreeRewardVideoCallback	-= OnNotityGetFreeRewardVideoCallback;
        DOTween.KillAll(false);
        WJSound2D.StopAllEffect();
		StopAllCoroutines();
	}

    // 初始化Anchor
    protected void InitAnchor() {
        mUIRoot = GameObject.Find("UI Root");
        mBottom = WJUtils.FindGameObjectByName(mUIRoot, "Screen_Bottom");
        mBottomLeft = WJUtils.FindGameObjectByName(mUIRoot, "Screen_BottomLeft");
        mBottomRight = WJUtils.FindGameObjectByName(mUIRoot, "Screen_BottomRight");
        mTopRight = WJUtils.FindGameObjectByName(mUIRoot, "Screen_TopRight");
        mCenter = WJUtils.FindGameObjectByName(mUIRoot, "Screen_Center");
        mLeft = WJUtils.FindGameObjectByName(mUIRoot, "Screen_Left");
        mTop = WJUtils.FindGameObjectByName(mUIRoot, "Screen_Top");
        mRight = WJUtils.FindGameObjectByName(mUIRoot, "Screen_Right");
        mTopLeft = WJUtils.FindGameObjectByName(mUIRoot, "Screen_TopLeft");
    }

    // 初始化顶部 Anchor
    protected void AutoInitTopAnchor() {
        mAdsReferenceAnchor = GameObject.Find((mAdPos == Common.AdsPosition.Top) ? "UI Root/Screen_Top" : "UI Root/Screen_Bottom").GetComponent<UIAnchor>();
    }

    // 初始化事件遮罩
    protected void AutoInitEventMask() {
        if (mEventMask != null) {
            Destroy(mEventMask);
        }
        mEventMask = NGUITools.AddChild<UIPanel>(GameObject.Find("UI Root"));
        mEventMask.name = "Event Mask";
        mEventMask.depth = 999;
        mEventMask.gameObject.SetActive(true);
        var widget = NGUITools.AddChild<UIWidget>(mEventMask.gameObject);
        var boxCollider = widget.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(9999, 9999);
    }

    // 初始化游戏菜单
    public void AutoInitGameMenu() {
        if (mGameMenu != null) {
            Destroy(mGameMenu);
        }
        mGameMenu = NGUITools.AddChild(GameObject.Find("UI Root"), Resources.Load("UI/PopupMenu") as GameObject);
        mGameMenu.name = "GameMenu";
        PopupMenu popMenu = mGameMenu.GetComponent<PopupMenu>();
        popMenu.OnClickTakePhoto += OnClickTakePhoto;
        popMenu.OnClickGoHome += OnClickGohome;
    }

    // 初始化截屏
    protected void AutoInitSnapShot() {
        if (mSnapshot != null) {
            Destroy(mSnapshot.gameObject);
        }
		var temp = NGUITools.AddChild(GameObject.Find("UI Root"), Resources.Load("UI/Snapshot") as GameObject);
        temp.name = "Snapshot";
        mSnapshot = temp.GetComponent<Snapshot>();
        mSnapshot.OnClickClose += OnSnapshotClickClose;
    }

    // 初始化截屏水印
    protected void AutoInitSnapShotWatermark() {
        if (mSnapshotWaterMark != null) {
            Destroy(mSnapshotWaterMark.gameObject);
        }
        mSnapshotWaterMark = NGUITools.AddChild(GameObject.Find("UI Root"), Resources.Load("UI/SnapshotWaterMark") as GameObject);
        mSnapshotWaterMark.name = "SnapshotWaterMark";
        mSnapshotWaterMark.SetActive(false);
    }
	// 当更新每帧之后 Skeleton,粒子,mesh等物体位置更新之后
	void LateUpdate () {
		if (Input.GetKeyUp(KeyCode.Escape) && !LoadingScene.IsLoading) {
			switch (GetPageNum()) {
			case PageNumber.P050: 
                WJUtils.CallAction_Void(16, string.Empty);
                break;
			case PageNumber.P040:
			case PageNumber.P051: GotoScene(PageNumber.P050.ToString()); break; //如果按了返回按钮，回到菜单选择界面
			case PageNumber.P001:
			case PageNumber.P002:
			case PageNumber.P003:
			case PageNumber.P004:
			case PageNumber.P005:
			case PageNumber.P006:
			case PageNumber.P007:
			case PageNumber.P008:
			case PageNumber.P009:
			case PageNumber.P010:
			case PageNumber.P011:
			case PageNumber.P012:
			case PageNumber.P013:
			case PageNumber.P014:
			case PageNumber.P015:
			case PageNumber.P016:
			case PageNumber.P017:
			case PageNumber.P018:
			case PageNumber.P019:
			case PageNumber.P020:
			case PageNumber.P022:
			case PageNumber.P023: 
			case PageNumber.P053: 
            case PageNumber.P071_001:
            case PageNumber.P071_004:
            case PageNumber.P071_005:
            case PageNumber.P071_007:
            case PageNumber.P071_013:
            case PageNumber.P071_014:
            case PageNumber.P071_015:
            case PageNumber.P071_017:
            case PageNumber.P071_018:
            case PageNumber.p021_reward: GotoScene(PageNumber.P051.ToString()); break; //回到场景选择界面

			}
		}

		Common.s_chartBoostInterval += Time.deltaTime;
	}
	
	// 遮罩层
	protected void OnIsLoadingCheck() {
		if (!LoadingScene.IsLoading) {
			if (mEventMask)
				mEventMask.gameObject.SetActive (false);
			CancelInvoke("OnIsLoadingCheck");
			OnFinishLoading();
		}
	}

	// 广告更新，在广告的
	protected void AdsUpdate() {
        if (mAdPos == Common.AdsPosition.Top) {
            string[] adsAnchors = {"Screen_Top", "Screen_TopRight", "Screen_TopLeft"};
            Common.SetUIAnchorOffsetByAds(adsAnchors);
		} else if (mAdPos == Common.AdsPosition.Bottom) {
            string[] adsAnchors = {"Screen_BottomRight", "Screen_BottomLeft", "Screen_Bottom"};
            Common.SetUIAnchorOffsetByAds(adsAnchors);
        }
    }

    // 广告更新定时器检测
    protected void OnCheckAdTimer() {
        var y = mAdsReferenceAnchor.pixelOffset.y;
        bool cond;
        if (mAdPos == Common.AdsPosition.Top) {
            cond = y > (-Common.GetAdsRealSize().y + 1F) && Common.IsAdsReallyVisible() || y < (-1.0F) && !Common.IsAdsReallyVisible();
        } else {
            cond = y < (Common.GetAdsRealSize().y - 1F) && Common.IsAdsReallyVisible() || y > (1.0F) && !Common.IsAdsReallyVisible();
        }
        if (cond) {
            if (!IsInvoking("AdsUpdate")) {
                InvokeRepeating("AdsUpdate", 0.03f, 0.03f);
            }
        } else {
            if (IsInvoking("AdsUpdate")) {
                CancelInvoke("AdsUpdate");
            }
        }
    }

    // 截屏按钮被按
    protected void OnClickTakePhoto() {
        DoSnapshot();
        SetSceneTouchEnable(false);
    }

    protected void OnSnapshotClickClose() {
        OnNotifySnapshotClose();
    }

    // 回家按钮被按
    protected void OnClickGohome() {
        SetSceneTouchEnable(false);
        Common.PlaySoundEffect("Common:button");
        if (GetPageNum() == PageNumber.P053) {
            if (P051Scene.isEnterP053ByP019) {
                Invoke("DelayGoToP019Scene", 0.5f);
            } else {
                Invoke("DelayGoToP051Scene", 0.5f);
            }
        } else if (GetPageNum () == PageNumber.P040) {
            Invoke("DelayGoToP050Scene", 0.5f);
        } else {
            Invoke("DelayGoToP051Scene", 0.5f);
        }
    }

    protected void DelayGoToP050Scene() {
        GotoScene(string.Format(PageNumber.P050.ToString(), 0));
    }

    protected void DelayGoToP051Scene() {
        GotoScene(string.Format(PageNumber.P051.ToString(), 0));
    }

    protected void DelayGoToP019Scene() {
        GotoScene(string.Format(PageNumber.P019.ToString(), 0));
    }

    // 准备截屏之前
    protected virtual void OnNotifySnapshotBefore() {
		HideAds();
        GameObject tempGo = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "AdsMask");
        if(tempGo != null) {
            tempGo.SetActive(false);
        }
        SetSceneTouchEnable(false);
	}
    // 截屏之后
    protected virtual void OnNotifySnapshotAfter() {
        GameObject tempGo = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("UI Root"), "AdsMask");
        if(tempGo != null) {
            tempGo.SetActive(true);
        }
        SetSceneTouchEnable(true);
    }

    // 截屏保存之后
	protected virtual void OnNotifySnapshotClose() {
        WJUtils.ReleaseLastScreenshot();
		Common.ShowAdsLastPos();
        Common.ShowChartBoost(true, false, WJUtils.ChartboostLocation.Default);
	}

	// 当购买完之后的通知
	protected virtual void OnNotityPurchased() {
        UnityEngine.Debug.Log("<color=yellow>OnNotityPurchased  ====================1111111111111===========</color>");
		if (Common.IsInAppPurchased()) {
            UnityEngine.Debug.Log("<color=yellow>OnNotityPurchased  ====================222222222222 ===========</color>");
            if (mStoreButton != null) {
                mStoreButton.SetActive(false);
            }
        }
    }

    protected virtual void OnNotityGetFree(string getFreeLockKey, int rewarded) {
    }

    protected virtual void OnNotityGetFreeRewardVideoCallback(string getFreeLockKey, int rewarded) {
        if (getFreeLockKey.Contains(_get_free_key) && WJUtils.IsGetFreeUnlocked(getFreeLockKey)) {
            UnityEngine.Debug.Log("AddVideoTimes  ^^^^^^^^^^^^^^^^^^^^^^^^   " + getFreeLockKey);
            AddVideoTimes(getFreeLockKey);

            if (WJUtils.FindGameObjectByName(mCenter, "Store") != null) {
                var store = WJUtils.FindGameObjectByName(mCenter, "Store").GetComponent<Store>();
                store.OnRefreshFreeTime();
            }

            if (WJUtils.FindGameObjectByName(mCenter, "LockLayer") != null) {
                var lockLayer = WJUtils.FindGameObjectByName(mCenter, "LockLayer").GetComponent<SceneLockPanel>();
                lockLayer.OnRefreshFreeTime();
            }
        }
    }

    private int GetVideoTimes(string getFreeLockKey) {
        return PlayerPrefs.GetInt(getFreeLockKey, 0);
    }

    private void AddVideoTimes(string getFreeLockKey) {
        PlayerPrefs.SetInt(getFreeLockKey, GetVideoTimes(getFreeLockKey) + 1);
        PlayerPrefs.Save();
    }

	public string QueryCurrentPage() {
		return GetPageNum().ToString();
	}

	public void SetSceneTouchEnable(bool enable) {
		mEventMask.gameObject.SetActive(!enable);
	}

	protected void DoSnapshot() {
		OnNotifySnapshotBefore();
		WJSound2D.PlayEffectOneShot("camera", 1f);
		var tex = WJUtils.CaptureScreen(Camera.main);
        WJUtils.AppendWatermarkTemplate (mSnapshotWaterMark, delegate(Texture2D tex2d) {
            OnNotifySnapshotAfter ();
            LBSnapshot.Current.ShowSnapshot (tex);
            WJUtils.UmengEvent ("useCamera");
        });
	}

	// 显示广告
	protected void ShowAds() {
        UnityEngine.Debug.Log ("ShowAds");
        UnityEngine.Debug.Log ("mAdPos ========================= " + mAdPos);
        Common.ShowAds(mAdPos);
        InvokeRepeating("OnCheckAdTimer", 0.1f, 0.04f);
    }

    // 隐藏广告
    protected void HideAds() {
        UnityEngine.Debug.Log("<color=yellow>   HideAds   #############################  </color>");
        WJUtils.HideAds();
    }

    // 打开Touch多点
    protected void OpenTheMultiTouch() {
        var cams = FindObjectsOfType<UICamera>();
        for (int i = 0; i < cams.Length; ++i) {
            cams[i].allowMultiTouch = true;
        }
    }

    // 关闭Touch多点
    protected void CloseTheMultiTouch() {
        var cams = FindObjectsOfType<UICamera>();
        for (int i = 0; i < cams.Length; ++i) {
            cams[i].allowMultiTouch = false;
        }
    }

    protected void GotoScene(string sceneName, string loadingSceneName = "LoadingScene") {
		HideAds();
		if (Time.timeScale == 0F) {
			Time.timeScale = 1F;
		}
		LoadingScene.GotoScene(sceneName, loadingSceneName);
        SetSceneTouchEnable(false);
	}

    public void JumpScene(string scenename) {
        GotoScene(scenename);
    }

    #region 场景缩放
    public static void checkMainCamera() {
        var times = CameraUtils.getTimes();
        if(times > 1) {
            float x = (1.0f - 1.0f / times) / 2.0f;
            Camera.main.rect = new Rect(x, 0.0f, 1.0f / times, 1.0f);
        }
    }
    #endregion

    // 初始化游戏结束特效
    protected void AutoInitGameEndEffect() {
        if (mGameEndEffect != null) {
            Destroy(mGameEndEffect);
        }
        var strPath = "UI/Prefab/GameEndEffect";
        mGameEndEffect = NGUITools.AddChild(mCenter, Resources.Load(strPath) as GameObject);
		#if UNITY_WINRT
		mGameEndEffect.transform.localPosition = new Vector3(-Common.PhoneWidth/2f, -Common.PhoneHeight/2f, 0);
		#endif
        mGameEndEffect.name = "GameEndEffect";
        mGameEndEffect.SetActive(false);
    }
    // 初始化金币盒子
    protected void AutoInitGoldBox() {
        if (mGoldBox != null) {
            Destroy(mGoldBox);
        }
        PlayerCoins.CreateCoinsLabel();
        mGoldBox = WJUtils.FindGameObjectByName(mTop, "GoldBox");
		#if UNITY_WINRT
		mGoldBox.transform.localPosition = new Vector3(-90f, -30f, 0);
		#else
        mGoldBox.transform.localPosition = new Vector3(-85f, -30f, 0);
		#endif
        mGoldBox.SetActive(true);
    }

    // 初始化等级盒子
    protected void AutoInitLevelBox() {
        if (mLevelBox != null) {
            Destroy(mLevelBox);
        }
        PlayerLevel.CreateLevelLabel();
        mLevelBox = WJUtils.FindGameObjectByName(mTop, "LevelBox");
        #if UNITY_WINRT
		mLevelBox.transform.localPosition = new Vector3(90f, -30f, 0);
		#else
		mLevelBox.transform.localPosition = new Vector3(85f, -30f, 0);
		#endif
        mLevelBox.SetActive(true);
    }

    // 初始化回家按钮
    protected void AutoInitHomeButton() {
        if (mHomeButton != null) {
            Destroy(mHomeButton);
        }
        var strPath = "UI/Prefab/HomeButton";
        mHomeButton = WJUtils.InstantiatePrefab(strPath, mTopLeft);
        mHomeButton.name = "HomeButton";
        UIButton button = WJUtils.FindGameObjectByName(mHomeButton, "Button").GetComponent<UIButton>();
        button.onClick.Add(new EventDelegate(OnClickGohome));
        mHomeButton.SetActive(true);
    }
    // 初始化商店按钮
    protected void AutoInitStoreButton() {
        if (Common.IsInAppPurchased()) {
			// IAP购买成功后 商店图标不再显示
            return;
        }
        if (mStoreButton != null) {
            Destroy(mStoreButton);
        }
        var strPath = "UI/Prefab/StoreButton";
        if (GetPageNum() == PageNumber.P051) {
            mStoreButton = WJUtils.InstantiatePrefab(strPath, mTopLeft);
            mStoreButton.transform.localPosition = new Vector3(100, -45, 0);
        } else {
            mStoreButton = WJUtils.InstantiatePrefab(strPath, mTopRight);
        }
        mStoreButton.name = "StoreButton";
        UnityEngine.Debug.Log(" <color=green>   AutoInitStoreButton  </color>");
        UnityEngine.Debug.Log("   WJUtils.IsNetworkAvailable()" + WJUtils.IsNetworkAvailable());
        if (WJUtils.IsNetworkAvailable()) {
            mStoreButton.SetActive(false);
        } else {
            mStoreButton.SetActive(true);
        }
        UIButton button = WJUtils.FindGameObjectByName(mStoreButton, "Button").GetComponent<UIButton>();
        button.onClick.Add(new EventDelegate(() => {
            Common.PlaySoundEffect("Common:button");
            Store.ShowMainStore();
        }));
    }

    protected void RefreshStoreButton() {
        if (Common.IsInAppPurchased()) {
            if (mStoreButton != null) {
                mStoreButton.SetActive(false);
            }
            return;
        }
        if (WJUtils.IsNetworkAvailable()) {
            mStoreButton.SetActive(false);
        } else {
            mStoreButton.SetActive(true);
        }
    }

    public virtual void GotoUnlockScene() {
    }

    protected IEnumerator SaveTexture(Texture2D mTexture, string mTexName) {
        yield return null;
        GameUtils.SaveTextureToPersistent(mTexture, mTexName);
    }

    protected void FadeIn(GameObject go,float to, float duration, CallBack callBack = null) {
        if (go.GetComponent<UITexture>() == null) {
            go.AddComponent<UITexture>();
        }
        go.SetActive(true);
        go.GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
        if (callBack != null) {
            DOTween.ToAlpha(
                () => go.GetComponent<UITexture>().color,
                (x) => go.GetComponent<UITexture>().color = x,
                to, duration).OnComplete(() => { callBack(); });
        } else {
            DOTween.ToAlpha(
                () => go.GetComponent<UITexture>().color,
                (x) => go.GetComponent<UITexture>().color = x,
                to, duration);
        }
    }

    protected void FadeIn(GameObject go, float to, float duration, float delay, CallBack callBack = null) {
        if (go.GetComponent<UITexture>() == null) {
            go.AddComponent<UITexture>();
        }
        go.SetActive(true);
        go.GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
        if (callBack != null) {
            DOTween.ToAlpha(
                () => go.GetComponent<UITexture>().color,
                (x) => go.GetComponent<UITexture>().color = x,
                to, duration).SetDelay(delay).OnComplete(() => { callBack(); });
        } else {
            DOTween.ToAlpha(
                () => go.GetComponent<UITexture>().color,
                (x) => go.GetComponent<UITexture>().color = x,
                to, duration).SetDelay(delay);
        }
    }

    protected void FadeOut(GameObject go,float from, float duration, CallBack callBack = null) {
        if (go.GetComponent<UIWidget>() == null) {
            go.AddComponent<UIWidget>();
        }
        go.GetComponent<UIWidget>().alpha = from;
        if (callBack != null) {
            DOTween.To(
                 () => go.GetComponent<UIWidget>().alpha,
                 (x) => go.GetComponent<UIWidget>().alpha = x,
                 0, duration).OnComplete(() => { callBack(); go.SetActive(false); go.GetComponent<UIWidget>().alpha = 1; });
        } else {
            DOTween.To(
                () => go.GetComponent<UIWidget>().alpha,
                (x) => go.GetComponent<UIWidget>().alpha = x,
                0, duration).OnComplete(() => { go.SetActive(false); go.GetComponent<UIWidget>().alpha = 1; });
        }
    }

    protected void FadeOut(GameObject go, float from, float duration, float delay, CallBack callBack = null) {
        if (go.GetComponent<UITexture>() == null) {
            go.AddComponent<UITexture>();
        }
        go.GetComponent<UITexture>().color = new Color(1, 1, 1, from);
        if (callBack != null) {
            DOTween.ToAlpha(
                () => go.GetComponent<UITexture>().color,
                (x) => go.GetComponent<UITexture>().color = x,
                0, duration).SetDelay(delay).OnComplete(() => { callBack(); go.SetActive(false); go.GetComponent<UITexture>().color = new Color(1, 1, 1, 1); });
        } else {
            DOTween.ToAlpha(
                () => go.GetComponent<UITexture>().color,
                (x) => go.GetComponent<UITexture>().color = x,
                0, duration).SetDelay(delay).OnComplete(() => { go.SetActive(false); go.GetComponent<UITexture>().color = new Color(1, 1, 1, 1); });
        }
    }


	// 改变场景
	protected void ChangeScreen(ED_Void onCompelet) {
		ScreenFade.ShowScreenFade(Color.black, 1f, (a) => onCompelet(), null, 100);
	}


	protected void OnPopRewardDoubleDialog(float delay = 1f) {
        Invoke("DelayPopRewardDoubleDialog", delay);
    }

    protected void DelayPopRewardDoubleDialog() {
        RewardDoubleDialog.ShowRewardDoubleDialog(30);
    }
    public static int mEnterGameCount = 0;
}
