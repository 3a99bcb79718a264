/*
 * Boots the game from the splash scene. On awake it initializes WJUtils and its store, rating and
 * ad services, resets the listener volume, plays an intro sound and tweens two logo objects, then
 * loads the first gameplay scene after a fixed delay. It also handles the lifecycle callbacks
 * inherited from WJApplication. Going to the background stores a timestamp and schedules three
 * localized local notifications. Returning to the foreground clears them and, only after more than
 * 90 seconds away, refreshes more-game data, reruns the rating check and forces an ad check;
 * more-game popup events are mapped to sounds played through Common.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ApplicationScene : WJApplication {
    const string FIRST_SCENE_NAME = "P050";
    const float  SPLASH_WAIT_TIME = 3f;

	private bool mIsPlayed = false;
	/// <summary>
	/// Compared against when the app returns to the foreground. It is set at construction, so a
	/// foreground callback that comes without an earlier background one measures from object
	/// creation.
	/// </summary>
	private DateTime mEnterBackgroundTime = DateTime.Now;

    public ApplicationScene() {
    }

    /// <summary>
    /// base.SuperOnAwake runs before Initialize. The scene load is deferred by SPLASH_WAIT_TIME (3
    /// s), so both 0.6 s logo tweens finish before the first scene replaces this one.
    /// </summary>
    protected override void SuperOnAwake() {
        base.SuperOnAwake();

        Initialize();

        // 取消其他声音
        if (AudioListener.volume != 1) {
            // AudioListener.volume is global and persists across scenes, so a lowered value from
            // earlier play is restored to full here.
            AudioListener.volume = 1f;
        }

        // 播放开场声音,前提是有这个key
        WJSound2D.PlayEffect("titlesound", false);

        // 展示开发logo
        ShowLibiigame("Libiigame", 1f);
        // A negative Y scale flips the second logo vertically, while the first ends at normal
        // scale; both use OutBack easing.
        ShowLibiigame("Libiigame_1", -1f);

        // 加载第一个场景
        Invoke("LoadFirstScene", SPLASH_WAIT_TIME);

        //记录游戏运行的次数
        Singleton<GameProgressDate>.Instance.AddFirstRunGame();

        // 添加ui抖动功能
        GameObject splashGo = GameObject.Find ("Splash");
        // GameObject.Find returns null when no active "Splash" object exists, which would throw
        // here. The check keeps UIRootCamera from being added twice.
        if (splashGo.GetComponent<UIRootCamera>() == null) {
            splashGo.AddComponent<UIRootCamera>();
        }

    }

    /// <summary>
    /// Records when the app left the foreground and schedules three notifications whose texts come
    /// from the next-day, third-day and fourth-day MessageTemplate keys.
    /// </summary>
    public override void ApplicationDidEnterBackground() {
        base.ApplicationDidEnterBackground();

	mEnterBackgroundTime = DateTime.Now;
	mIsPlayed = false;
	// Clearing before adding keeps reminders from an earlier background period from stacking with
	// the new set.
	WJUtils.ClearAllLocalNotifications();

	string hourStr = MessageTemplate.Tem("notify:nextday").Text;
	string dayStr = MessageTemplate.Tem("notify:thirdday").Text;
	string weekStr = MessageTemplate.Tem("notify:fourthday").Text;
	WJUtils.AddCommonLocalNotifications(hourStr, dayStr, weekStr);
        Debug.Log("进入后台开启本地通知");
        Debug.Log("ApplicationDidEnterBackground");
    }

    public override void ApplicationWillEnterForeground() {
        base.ApplicationWillEnterForeground();

        // Example: leaving at 10:00:00 and returning at 10:02:00 gives 120 s > 90, so the refresh,
        // rating check and forced ad check run; a 60 s absence skips them.
        if ((DateTime.Now - mEnterBackgroundTime).TotalSeconds > 90) {
		WJUtils.UpdateMoreGameData(Common.THIS_APP_ID);
		WJUtils.CheckRatingOnStartup(string.Empty, Common.RATE_MESSAGE, Common.RATE_URL, false);
		// forceCount true bypasses the six-event counter in ChartBoostCheckCounterAndShow, but
		// that method still returns early when ads are removed.
		Common.ChartBoostCheckCounterAndShow(true, false, WJUtils.ChartboostLocation.HomeScreen);

		mIsPlayed = true;
	}
	// Runs on every return, whatever the elapsed time, so the notifications scheduled on entering
	// the background do not remain.
	WJUtils.ClearAllLocalNotifications();

        Debug.Log("ApplicationWillEnterForeground");
    }

    /// <summary>
    /// Show and Selected share the popup sound through case fall-through; any other event value
    /// plays nothing.
    /// </summary>
    public override void OnMoreGameEvent(MoreGameEvent e) {
        switch (e)
        {
        case MoreGameEvent.Show:
        case MoreGameEvent.Selected:
            Common.PlaySoundEffectOneShot("Common:popup");
            break;
        case MoreGameEvent.Close:
			Common.PlaySoundEffectOneShot("Common:close");
			break;
		}
    }

    /// <summary>
    /// Startup order: WJUtils.Start with the package name, platform settings, store flags, removal
    /// of any "FPS Counter" object, the store plist sync, more-game data, the rating check and
    /// full-screen ad preparation.
    /// </summary>
    void Initialize() {

        // 初始化WJUtils
        WJUtils.Start(Common.PACKAGE_NAME, "YOUR_APP_KEY");

            // set Android business
        WJUtils.SetTorvilorNativeAndroidVersion(2);

        if(WJUtils.IsUseNewAndroidAdRule() && WJUtils.GetChannelName() != "HUAWEI") {
            // 分区签名为N或者C时防检查
            if(WJUtils.IsNetworkAvailable()) {
                WJUtils.SetIapDisabled(false);
                WJUtils.SetAdsRemoved(false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("WashingMachine").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("ClosetCleanup").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("CarWash").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("LemonSnack").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("BambooTreat").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("FloorBuffer").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("ElephantShower").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("VacuumCleaner").IapId, true);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("MilkDrink").IapId, true);
            } else {
                WJUtils.SetIapDisabled(false);
                WJUtils.SetAdsRemoved(false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("WashingMachine").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("ClosetCleanup").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("CarWash").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("LemonSnack").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("BambooTreat").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("FloorBuffer").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("ElephantShower").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("VacuumCleaner").IapId, false);
				WJUtils.SetInAppPurchased(StoreTemplate.Tem("MilkDrink").IapId, false);
            }
        }

	    
        GameObject temp = GameObject.Find("FPS Counter");
        if ( temp) {
            // DestroyImmediate removes the counter within this call rather than at the end of the
            // frame.
            MonoBehaviour.DestroyImmediate(temp);
        }

        // 迷你游戏界面请用这个初始化底层；如果之前用其他的初始化过了，就调用下面的函数
        WJUtils.CallAction_Void(14, string.Empty);

        // 重新同步一下包内的store Plist文件
	    WJUtils.SyncHuaWeiStorePlist();

	    WJUtils.UpdateMoreGameData(Common.THIS_APP_ID);
	    WJUtils.CheckRatingOnStartup(string.Empty, Common.RATE_MESSAGE, Common.RATE_URL, false);
	    
        // 初始化广告栏
        WJUtils.PrepareAdsFullScreen(Common.GOODLE_ADS_ID_INTERSTITIAL);
    }

    /// <summary>
    /// GameObject.Find must locate the named object or this throws. Only the Y scale varies; X and
    /// Z tween to 1.
    /// </summary>
    void ShowLibiigame(string icon, float scaleY) {
        const float LOGO_SHOWTIME = 0.6f;
        GameObject.Find(icon).transform.DOScale(new Vector3(1f, scaleY, 1), LOGO_SHOWTIME).SetEase(Ease.OutBack);
    }
    /// <summary>
    /// SuperOnAwake invokes this method by its string name, so renaming it silently breaks the
    /// delayed scene load.
    /// </summary>
    void LoadFirstScene() {
        SceneManager.LoadScene(FIRST_SCENE_NAME);
    }
}
