/*
 * Static helpers shared across scenes that wrap WJUtils and WJSound2D. Purchase checks read
 * product ids from StoreTemplate, and price and description lookups scan the WJUtils product info
 * list. ShowAds remembers the banner side in s_lastAdPos, which SetUIAnchorOffsetByAds later reads
 * to ease a mask sprite and named UIAnchors away from the banner. Sound playback resolves keys
 * through SoundTemplate, applies mutex rules and keeps the latest WJSound2D id per key in
 * s_soundIds, which the stop, find, pause and resume helpers read. Other helpers cover a
 * counter-gated ad display, particles, a one-time rating prompt, the more-games button and
 * localized prefab instantiation.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Common {
    public enum AdsPosition {
        Top,
        Bottom
    };

    // 产品共有数据

    public const string URL_LIKE_US = "http://www.facebook.com/ExampleStudio";
    public const string URL_FOR_PARENTS = "http://studio.example/for_parents.html";

    public const string FACEBOOK_APPID = "YOUR_FACEBOOK_APP_ID";

    public const string FACEBOOK_SHARE = "";
    public const string SAVETO_ALBUM_FOLDER = "pandalucare";            // 用于保存截屏的路径

    public const string PACKAGE_NAME = "com.torvilor.calnenor.pandalucare.vivo";
    public const string DESCRIPTION_NAME = "照顾熊猫宝宝璐璐";

    // 这个游戏的id, 用于展示更多游戏用的
    public const string THIS_APP_ID = "YOUR_APP_ID";

    public const string THIS_APP_STORE_URL = "market://details?id=com.torvilor.calnenor.pandalucare.vivo";
    public const string THIS_APP_STORE_URL_LONG = "https://play.google.com/store/apps/details?id=com.torvilor.calnenor.pandalucare.vivo";
    public const string GOOGLE_ADS_ID = "YOUR_ADMOB_BANNER_ID";
    public const string GOODLE_ADS_ID_INTERSTITIAL = "YOUR_ADMOB_INTERSTITIAL_ID";

    public const string EMAIL_FEEDBACK = "contact@studio.example|关于照顾熊猫宝宝璐璐!(安卓)的反馈 V";

    public const string EMAIL_SHARE = "|照顾熊猫宝宝璐璐!|找到一个很好玩的儿童游戏，赶快下载下来玩玩吧!\n\n 这是下载地址: market://details?id=com.torvilor.calnenor.pandalucare.vivo|";

    public const string RATE_TITLE = "";
    public const string RATE_MESSAGE = "If you like this game please rate it to keep free updates coming. Thanks!";
    public const string RATE_URL = "market://details?id=com.torvilor.calnenor.pandalucare.vivo";
    public const bool RATE_NEW_VERSION_RATE_AGAIN = false;

    public const string URL_MOREGAME_DEF = "http://amzn.to/JbvTei";

    /// <summary>
    /// Written by ShowAds and read by GetAdsLastPos, ShowAdsLastPos and SetUIAnchorOffsetByAds. It
    /// starts at Bottom, so those helpers have a value before any ShowAds call.
    /// </summary>
    private static AdsPosition s_lastAdPos = AdsPosition.Bottom;

    private static bool s_isChartBoostClash = false;
    /// <summary>
    /// Counts ChartBoostAddCounter calls. The show check fires when the count is exactly 6 and then
    /// resets it to 0.
    /// </summary>
    private static int s_chartBoostCount = 0;
    public static float s_chartBoostInterval = 0;

    /// <summary>
    /// True if GetAll is owned, or if every store entry other than GetAll and NoAds is owned.
    /// Example: with three item entries and two of them owned, the AND gives false, so the result
    /// depends on GetAll alone. With no other entries the AND stays true.
    /// </summary>
    public static bool IsInAppPurchased() {
        bool purchased = true;
        Dictionary<string, StoreTemplate> dic = StoreTemplate.Dic();
        foreach (KeyValuePair<string, StoreTemplate> keyValuePair in dic) {
            if (keyValuePair.Key == "GetAll" || keyValuePair.Key == "NoAds") continue;
            purchased &= WJUtils.IsInAppPurchased(keyValuePair.Value.IapId);
        }

        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("GetAll").IapId) || purchased;
    }
    public static bool IsGamePurchased() {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("Game").IapId, StoreTemplate.Tem("GetAll").IapId);
    }
    public static bool IsItemPurchased() {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("Item").IapId, StoreTemplate.Tem("GetAll").IapId);
    }
    public static bool IsDressPurchased() {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("Dress").IapId, StoreTemplate.Tem("GetAll").IapId);
    }
    public static bool IsPonyPurchased() {
        return WJUtils.IsInAppPurchased(StoreTemplate.Tem("Pony").IapId, StoreTemplate.Tem("GetAll").IapId);
    }

    public static bool IsWashingMachinePurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("WashingMachine").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsClosetCleanupPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("ClosetCleanup").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsCarWashPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("CarWash").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsDiaperPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("Diaper").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsLemonSnackPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("LemonSnack").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsBambooTreatPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("BambooTreat").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsFloorBufferPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("FloorBuffer").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsElephantShowerPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("ElephantShower").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsVacuumCleanerPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("VacuumCleaner").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

	public static bool IsMilkDrinkPurchased() {
		return WJUtils.IsInAppPurchased(StoreTemplate.Tem("MilkDrink").IapId, StoreTemplate.Tem("GetAll").IapId);
	}

    /// <summary>
    /// Treats the last character of the GetAll product description as a flag: '0' disables and
    /// anything else enables. A product found without a description returns an empty string, which
    /// becomes "1"; a product that is not found returns "unknown", which ends in 'n' and so also
    /// enables.
    /// </summary>
    public static bool IsEnableVideoGetFree() {
        bool enable = false;

        // 如果没有购买，需要确保从Iap获得数据
        string strIapGetAllDesc = Common.GetProductDescription(StoreTemplate.Tem("GetAll").IapId);
        strIapGetAllDesc = strIapGetAllDesc == string.Empty ? "1" : strIapGetAllDesc;
        if (strIapGetAllDesc[strIapGetAllDesc.Length - 1] == '0') {
            enable = false;
        }
        else {
            enable = true;
        }
        return enable;
    }

    public static string GetIapGetAllPrice() {
        return Common.GetProductPriceByIapId(StoreTemplate.Tem("GetAll").IapId);
    }
    public static string GetIapGamePrice() {
        return Common.GetProductPriceByIapId(StoreTemplate.Tem("Game").IapId);
    }
    public static string GetIapItemPrice() {
        return Common.GetProductPriceByIapId(StoreTemplate.Tem("Item").IapId);
    }

    public static string GetIapNoAdsPrice() {
        return Common.GetProductPriceByIapId(StoreTemplate.Tem("NoAds").IapId);
    }
    public static string GetIapDressPrice() {
        return Common.GetProductPriceByIapId(StoreTemplate.Tem("Dress").IapId);
    }
    public static string GetIapPonyPrice() {
        return Common.GetProductPriceByIapId(StoreTemplate.Tem("Pony").IapId);
    }
    /// <summary>
    /// Takes the StoreTemplate key directly, so any product key works here, not only island
    /// entries.
    /// </summary>
    public static string GetIapIslandPrice(string key) {
        return Common.GetProductPriceByIapId(StoreTemplate.Tem(key).IapId);
    }

    /// <summary>
    /// Returns without touching s_lastAdPos once ads are removed. Top maps to y offset -1 and
    /// Bottom to -2; the x offset is always -2.
    /// </summary>
    public static void ShowAds(AdsPosition adPos) {
        if (IsAdsRemoved()) {
            return;
        }
        
        s_lastAdPos = adPos;
        int yOffset = (adPos == AdsPosition.Top) ? -1 : -2;
	WJUtils.ShowAds(Common.GOOGLE_ADS_ID, '5', -2, yOffset);
	}

    public static AdsPosition GetAdsLastPos() {
        return s_lastAdPos;
    }

    public static void ShowAdsLastPos() {
        ShowAds(s_lastAdPos);
    }

    /// <summary>
    /// Returns zero when ads are removed, so callers lay out the UI as if no banner existed.
    /// </summary>
    public static Vector2 GetAdsRealSize() {
        if (IsAdsRemoved()) {
            return Vector2.zero;
        }
        return WJUtils.GetAdsRealSize('5');
    }

    public static Vector2 GetAdsRealSizeNgui() {
        return WJUtils.Pixel2Ngui(Common.GetAdsRealSize());
    }

    public static bool IsAdsRemoved() {
        return WJUtils.IsAdsRemoved();
    }

    public static bool IsAdsReallyVisible() {
        return WJUtils.IsAdsReallyVisible();
    }
    /// <summary>
    /// Eases UI away from the banner. Each call moves the mask height and each listed anchor's Y
    /// pixel offset 40% of the way toward its target, so repeated calls converge. Requires a "UI
    /// Root" object, and each listed path found under it must carry a UIAnchor.
    /// </summary>
    public static void SetUIAnchorOffsetByAds(string[] anchorGoPaths) {
        bool isAdsVisible = Common.IsAdsReallyVisible();

        GameObject uiroot = GameObject.Find("UI Root");
        Transform uirootTransf = uiroot.transform;

        // 添加一个1536的以保证在所有比例的设置下，UISprite在1536下的宽度都是1536
        GameObject maskGo = null;
        Transform maskTransf = uirootTransf.Find("AdsMask");
        if (maskTransf) {
            maskGo = maskTransf.gameObject;
        }

        // 进行遍历
        float deltaPixelOffsetY = 0;

        if (isAdsVisible) {
            Common.AdsPosition showAdsPos = Common.GetAdsLastPos();
            Vector2 realSizeNgui = Common.GetAdsRealSizeNgui();

            if (maskGo == null) {
                // Created from Resources/UI/AdsMask the first time a visible banner is seen,
                // shifted 100 units along Z, and found by name on later calls.
                maskGo = NGUITools.AddChild(uiroot, Resources.Load("UI/AdsMask") as GameObject);
                maskGo.transform.localPosition -= new Vector3(0, 0, 100);
                maskGo.name = "AdsMask";
                Debug.Log("maskGo.localPosition  ======= " + maskGo.transform.localPosition);
            }

            UIAnchor maskUIAnchor = maskGo.GetComponent<UIAnchor>();
            UISprite maskUISprite = maskGo.GetComponent<UISprite>();

            // Blends toward the banner height in NGUI units at a fixed width of 1536. Example:
            // height 100 and banner 50 give 100*0.6+0.4*50 = 80, then 68 and 60.8, approaching 50.
            maskUISprite.SetDimensions(1536, (int)(maskUISprite.height * 0.6f + 0.4f * realSizeNgui.y));
            if (showAdsPos == Common.AdsPosition.Bottom) {
                maskUIAnchor.side = UIAnchor.Side.Bottom;
                maskUISprite.pivot = UIWidget.Pivot.Bottom;
            }
            else {
                maskUIAnchor.side = UIAnchor.Side.Top;
                maskUISprite.pivot = UIWidget.Pivot.Top;
            }
            maskGo.SetActive(true);
            maskUIAnchor.enabled = true;

            // The target is in pixels rather than NGUI units: +height for a bottom banner and
            // -height for a top one.
            deltaPixelOffsetY = -Common.GetAdsRealSize().y;
            if (showAdsPos == Common.AdsPosition.Bottom) {
                deltaPixelOffsetY = -deltaPixelOffsetY;
            }
        }
        else {
            if (maskGo) {
                UIAnchor maskUIAnchor = maskGo.GetComponent<UIAnchor>();
                UISprite maskUISprite = maskGo.GetComponent<UISprite>();

                // With no banner the target is 0, so the height shrinks by 40% per call, e.g. 80 →
                // 48 → 28.
                maskUISprite.SetDimensions(1536, (int)(maskUISprite.height * 0.6f));
                maskUIAnchor.enabled = true;
            }
        }

        // 进行偏移
        foreach (string go in anchorGoPaths) {
            if (uirootTransf.Find(go) == null) continue;

            UIAnchor anchor = uirootTransf.Find(go).GetComponent<UIAnchor>();
            // Exact equality skips anchors already at the target. Example: offset 0 with a 100 px
            // bottom banner gives 40, then 64, then 78.4. When no banner shows, the target is 0
            // and the offsets decay back toward 0.
            if (anchor.pixelOffset.y != deltaPixelOffsetY) {
                anchor.pixelOffset.y = anchor.pixelOffset.y * 0.6f + 0.4f * deltaPixelOffsetY;
                anchor.enabled = true;
            }
        }
    }

    /// <summary>
    /// Counts one event, then runs the show check with the same flags.
    /// </summary>
    public static void ShowChartBoost(bool forceCount = false, bool forceShow = false, WJUtils.ChartboostLocation location = WJUtils.ChartboostLocation.LevelComplete) {
        ChartBoostAddCounter();
        ChartBoostCheckCounterAndShow(forceCount, forceShow, location);
    }

    public static void ChartBoostAddCounter() {
        s_chartBoostCount++;
    }

    /// <summary>
    /// Returns before touching the counter when ads are removed and forceShow is false. Otherwise
    /// it fires on the sixth counted event or when either flag is set, calls WJUtils action 31 and
    /// resets the counter, so forced shows also restart the count.
    /// </summary>
    public static void ChartBoostCheckCounterAndShow(bool forceCount = false, bool forceShow = false, WJUtils.ChartboostLocation location = WJUtils.ChartboostLocation.LevelComplete) {
        if (WJUtils.IsAdsRemoved() && !forceShow) {
            return;
        }

        s_isChartBoostClash = false;
        if (s_chartBoostCount == 6 || forceCount || forceShow) {
	    s_isChartBoostClash = true;

            Debug.Log("show chart boost integration.");
            WJUtils.CallAction_Void(31, string.Empty);

            s_chartBoostCount = 0;
        }
    }

    // 获取从AppStore获取的格式化好的
    public static string GetProductPriceByIapId(List<object> productInfoList, string iapId) {
        // Linear search of the list. Each entry must be a Dictionary<string, object> with a string
        // "productID", and the matching entry must also have a string "productPrice", otherwise
        // the cast or indexer throws. Returns "unknown" when nothing matches, including for an
        // empty list.
        Dictionary<string, object> productInfo = null;
        foreach (object info in productInfoList) {
            productInfo = (Dictionary<string, object>)info;

            if ((string)productInfo["productID"] == iapId) {
                return (string)productInfo["productPrice"];
            }
        }
        return "unknown";
    }

    public static string GetProductPriceByIapId(string iapId) {
        return Common.GetProductPriceByIapId(WJUtils.GetProductInfoList(), iapId);
    }

    /// <summary>
    /// Uses the same search as the price lookup, but tells apart a matching product without
    /// "productDescription" (empty string) from no match ("unknown"). IsEnableVideoGetFree relies
    /// on both of these ending in a character other than '0'.
    /// </summary>
    public static string GetProductDescription(List<object> productInfoList, string iapId) {
        Dictionary<string, object> productInfo = null;
        foreach (object info in productInfoList) {
            productInfo = (Dictionary<string, object>)info;
            if ((string)productInfo["productID"] == iapId) {
                if (productInfo.ContainsKey("productDescription")) {
                    return (string)productInfo["productDescription"];
                }
                else {
                    return string.Empty;
                }
            }
        }

        return "unknown";
    }

    public static string GetProductDescription(string iapId) {
        return Common.GetProductDescription(WJUtils.GetProductInfoList(), iapId);
    }

    /// <summary>
    /// Reuses the AudioSource at audioSourceIndex if it exists, otherwise adds one, which lands at
    /// the end of the component list rather than at that index. The template Name may list several
    /// clips separated by ':'; one is picked at random, loaded from Resources and faded out
    /// linearly between minDis and maxDis.
    /// </summary>
    public static void PlaySoundEffect3D(GameObject go, string soundKey, bool isloop, float minDis, float maxDis, float volume, float delay, int audioSourceIndex = 0) {
        AudioSource audioSource;
        AudioSource[] audioSources = go.GetComponents<AudioSource>();
        if(audioSources.Length <= audioSourceIndex) {
            audioSource = go.AddComponent<AudioSource>();  
            audioSource.playOnAwake = false;
        }
        else {
            audioSource = audioSources[audioSourceIndex];
        }

        SoundTemplate st;

        if (!SoundTemplate.Dic().TryGetValue(soundKey, out st)) {
            Debug.Log("not found SoundEffect key:" + soundKey);
            return;
        }

        string[] soundNames = st.Name.Split(':');

        audioSource.clip = Resources.Load<AudioClip>(soundNames[WJUtils.RandomInt(soundNames.Length)]);
        audioSource.loop = isloop;
        audioSource.volume = volume;

        audioSource.rolloffMode = AudioRolloffMode.Linear;
        audioSource.minDistance = minDis;
        audioSource.maxDistance = maxDis;
        audioSource.PlayDelayed(delay);
    }
    /// <summary>
    /// Takes loop, volume and delay from the template and uses a fixed falloff range from 1 to 500.
    /// </summary>
    public static void PlaySoundEffect3D(GameObject go, string soundKey, int audioSourceIndex = 0) {
        SoundTemplate st;

        if (!SoundTemplate.Dic().TryGetValue(soundKey, out st)) {
            Debug.Log("not found SoundEffect key:" + soundKey);
            return;
        }

        Common.PlaySoundEffect3D(go, soundKey, st.IsLoop, 1f, 500f, st.Volume, st.Delay, audioSourceIndex);
    }

    /// <summary>
    /// An index of -1 stops every AudioSource on go; an index past the end is ignored.
    /// </summary>
    public static void StopSoundEffect3D(GameObject go, int audioSourceIndex = -1) {
        AudioSource[] audioSources = go.GetComponents<AudioSource>();
        if (audioSourceIndex == -1) {
            foreach(AudioSource audioSource in audioSources) {
                audioSource.Stop();
            }
        }
        else {
            if (audioSourceIndex >= audioSources.Length) return;
            audioSources[audioSourceIndex].Stop();
        }
    }

    /// <summary>
    /// Maps each key to the id of its most recent non-one-shot playback. Later plays overwrite the
    /// id, so key-based stop, pause and resume affect only that latest instance.
    /// </summary>
    private static Dictionary<string, int> s_soundIds = new Dictionary<string, int>();

    /// <summary>
    /// Returns the WJSound2D id, or -1 when the key is unknown or playback is refused.
    /// </summary>
    public static int PlaySoundEffect(string soundKey) {
        SoundTemplate st;
        if (!SoundTemplate.Dic().TryGetValue(soundKey, out st)) {
            Debug.LogWarning("not found SoundEffect key:" + soundKey);
            return -1;
        }

        return Common.PlaySoundEffect(soundKey, st.Delay, st.IsLoop, st.Volume, false, st);
    }

    /// <summary>
    /// One-shot playback is never recorded in s_soundIds, so it cannot be stopped or queried by
    /// key.
    /// </summary>
    public static void PlaySoundEffectOneShot(string soundKey) {
        SoundTemplate st;
        if (!SoundTemplate.Dic().TryGetValue(soundKey, out st)) {
            Debug.LogWarning("not found SoundEffect key:" + soundKey);
            return;
        }

        Common.PlaySoundEffect(soundKey, st.Delay, st.IsLoop, st.Volume, true, st);
    }

    /// <summary>
    /// Core playback; the wrappers pass st to avoid a second lookup. It picks a random clip name,
    /// refuses if any MutexSoundID key is still playing, stops each MutexAndStopSoundID key, then
    /// plays the clip and records the id.
    /// </summary>
    public static int PlaySoundEffect(string soundKey, float delay, bool isLoop, float volume, bool bOneShot = false, SoundTemplate st = null) {
        int soundId = -1;

        if (st == null && !SoundTemplate.Dic().TryGetValue(soundKey, out st)) {
            Debug.LogWarning("not found SoundEffect key:" + soundKey);
            return -1;
        }

        string[] tempSplit = st.Name.Split(':');
        if(tempSplit.Length == 0) {
            Debug.LogWarning("播放声音失败: " + soundKey);
            return -1;
        }

        // With int arguments, Random.Range excludes the upper bound, so each entry can be chosen.
        // Example: Name "pop1::pop2" splits into three parts, and picking the empty middle part
        // fails this call.
        string soundName = tempSplit[Random.Range(0, tempSplit.Length)];
        if(soundName == string.Empty) {
            Debug.LogWarning("播放声音失败: " + soundKey);
            return -1;
        }

        // Takes comma-separated keys, and a single one still playing blocks this sound. Only
        // sounds tracked in s_soundIds can block it.
        if (st.MutexSoundID != string.Empty) {
            tempSplit = st.MutexSoundID.Split(',');
            for(int i = 0; i < tempSplit.Length; i++) {
                if( Common.IsPlaySoundEffect(tempSplit[i])) return -1;
            }
        }

        if(st.MutexAndStopSoundID != string.Empty) {
            tempSplit = st.MutexAndStopSoundID.Split(',');
            for(int i = 0; i < tempSplit.Length; i++) {
                Common.StopSoundEffect(tempSplit[i]);
            }
        }

        if (bOneShot) {
            WJSound2D.PlayEffectOneShot(soundName, volume);
        }
        else {
            soundId = WJSound2D.PlayEffect(soundName, isLoop, volume, delay);
            if (soundId != -1) {
                if (s_soundIds.ContainsKey(soundKey)) {
                    s_soundIds[soundKey] = soundId;
                }
                else {
                    s_soundIds.Add(soundKey, soundId);
                }
            }
        }
        return soundId;
    }
    protected static Dictionary<string, float> mSoundLastPlayTime = new Dictionary<string, float>();
    /// <summary>
    /// Stores each key's last accepted play time as realtimeSinceStartup, which ignores
    /// Time.timeScale.
    /// </summary>
    public static int PlaySoundEffectByInterval(string soundKey, float interval) {
        SoundTemplate st;
        if (!SoundTemplate.Dic().TryGetValue(soundKey, out st)) {
            Debug.Log("not found SoundEffect key:" + soundKey);
            return -1;
        }
	
	    return PlaySoundEffectByInterval(soundKey, interval, st.Delay, st.IsLoop, st.Volume);
    }

    public static int PlaySoundEffectByInterval(string soundKey, float interval, float delay, bool isLoop, float volume) {

        // The first call for a key always plays, and later calls play only once more than interval
        // seconds have passed. Example: with interval 0.5 and the last play at 10.0, a call at
        // 10.3 returns -1 and one at 10.6 plays. The time is stored before playing, so a play
        // refused by a mutex still restarts the interval.
        if (mSoundLastPlayTime.ContainsKey(soundKey)) {
            if (mSoundLastPlayTime[soundKey] + interval < Time.realtimeSinceStartup) {
                mSoundLastPlayTime[soundKey] = Time.realtimeSinceStartup;
                return Common.PlaySoundEffect(soundKey, delay, isLoop, volume);
            }
        }
        else {
            mSoundLastPlayTime.Add(soundKey, Time.realtimeSinceStartup);
            return Common.PlaySoundEffect(soundKey, delay, isLoop, volume);
        }
        return -1;
    }

    /// <summary>
    /// Does nothing for keys never played through the non-one-shot path.
    /// </summary>
    public static void StopSoundEffect(string soundKey) {
        if (s_soundIds.ContainsKey(soundKey)) {
            Common.StopSoundEffect(s_soundIds[soundKey]);
        }
    }

    public static void StopSoundEffect(int soundId) {
        WJSound2D.StopEffect(soundId);
    }

    /// <summary>
    /// Returns null when the key has no recorded id, otherwise whatever WJSound2D finds for that
    /// id.
    /// </summary>
    public static WJSound2D.PlayingEffectInfo FindSound(string soundKey) {
        WJSound2D.PlayingEffectInfo pei = null;
        if (s_soundIds.ContainsKey(soundKey)) {
            pei = Common.FindSound(s_soundIds[soundKey]);
        }
        return pei;
    }

    public static WJSound2D.PlayingEffectInfo FindSound(int soundId) {
        return WJSound2D.FindEffect(soundId);
    }

    public static bool IsPlaySoundEffect(string soundKey) {
        bool b = false;
        if (s_soundIds.ContainsKey(soundKey)) {
            b = Common.IsPlaySoundEffect(s_soundIds[soundKey]);
        }
        return b;
    }

    public static bool IsPlaySoundEffect(int soundId) {
        return WJSound2D.IsPlaying(soundId);
    }

    public static void PauseEffect(int soundId) {
        WJSound2D.PauseEffect(soundId);
    }

    public static void PauseEffect(string soundKey) {
        if (s_soundIds.ContainsKey(soundKey)) {
            Common.PauseEffect(s_soundIds[soundKey]);
        }
    }

    public static void ResumeEffect(int soundId) {
        WJSound2D.ResumeEffect(soundId);
    }

    public static void ResumeEffect(string soundKey) {
        if (s_soundIds.ContainsKey(soundKey)) {
            Common.ResumeEffect(s_soundIds[soundKey]);
        }
    }

    // 播放粒子特效，如果带“/”，则相对于Resources/Effects，如果是单纯名字，则添加“prefabs/”
    public static ParticleSystem ShowParticles(string name, GameObject parent, float destroyDelay = -1, bool isSoundEffect = false) {
        // Instantiates under parent when one is given. The prefab root must carry a ParticleSystem
        // for ps to be usable.
        ParticleSystem ps;
        if (parent != null)
            ps = WJUtils.InstantiatePrefab(name, parent).GetComponent<ParticleSystem>();
        else
            ps = WJUtils.InstantiatePrefab(name).GetComponent<ParticleSystem>();

        // Only a positive delay schedules destruction; the default of -1 leaves the system alive.
        if (destroyDelay > 0) {
            ps.gameObject.AddComponent<WJAutoDestroy>().Delay = destroyDelay;
        }
        if (isSoundEffect) {
            // The sound key is "Particles:" plus the last path segment, e.g. "Effects/star" →
            // "Particles:star". With no '/', LastIndexOf gives -1 and the full name is used.
            int index = name.LastIndexOf('/');
            string objName = name.Substring(index+1);
            Common.PlaySoundEffect("Particles:"+objName);
        }
        return ps;
    }

	public static void ShowFirstTimeRate(){
		// The PlayerPrefs flag persists across launches, so the prompt is requested at most once
		// unless prefs are cleared.
		if (PlayerPrefs.GetInt ("first_rate_show", 0) == 0) {
			WJUtils.FirstTimeRating (Common.RATE_TITLE, Common.RATE_MESSAGE, Common.RATE_URL);
			PlayerPrefs.SetInt ("first_rate_show", 1);
			PlayerPrefs.Save ();
		}
	}

    /// <summary>
    /// Screens wider than 16:9 place the button relative to a centered 16:9 region. Example:
    /// 2400x1080 gives realWidth 1920, offsetX 240 and base offsetY 1080-124 = 956, with yOffset
    /// added when it is nonzero. Narrower screens pass -1 for x, and also for y unless yOffset is
    /// set, in which case y is height - 139 + yOffset.
    /// </summary>
    public static void ShowMoreGameButton(float yOffset = 0) {
        float screenRatio = 1f * Screen.width / Screen.height;
        const float NEED_RATIO = 16f / 9;

        if (screenRatio > NEED_RATIO) {
            int realWidth = (int)(NEED_RATIO * Screen.height);
            float widthRatio = realWidth * 1f / Screen.width;
            float offsetRatio = (1f - widthRatio) / 2;

            int offsetX = (Screen.width - realWidth) / 2;
            int offsetY = Screen.height - 50 - 74;
            if (yOffset != 0) {
                Debug.Log("show more game 1 -------------------------------------------->");
                offsetY += (int)yOffset;
                WJUtils.ShowMoreGameButton(offsetX, offsetY, 74, 74, THIS_APP_ID, URL_MOREGAME_DEF);
            }
            else {
                Debug.Log("show more game 2 -------------------------------------------->");
                WJUtils.ShowMoreGameButton(offsetX, -1, 74, 74, THIS_APP_ID, URL_MOREGAME_DEF);
            }
        }
        else {
            if (yOffset == 0) {
                Debug.Log("show more game 3 -------------------------------------------->");
                WJUtils.ShowMoreGameButton(-1, -1, 74, 74, THIS_APP_ID, URL_MOREGAME_DEF);
            }
            else {
                const int cNewRecord4OffsetY = 65;
                int offsetY = Screen.height - 74 - cNewRecord4OffsetY + (int)yOffset;
                Debug.Log("show more game 4 -------------------------------------------->");
                WJUtils.ShowMoreGameButton(-1, offsetY, 74, 74, THIS_APP_ID, URL_MOREGAME_DEF);
            }
        }
    }

    public static GameObject InstantiateDump(string prefabFullpath) {

        // prefabFullpath is a Resources path and must resolve to a GameObject prefab.
        GameObject newObject = Object.Instantiate(Resources.Load(prefabFullpath)) as GameObject;

        UILabel[] lbs = newObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel lb in lbs) {
            // Labels whose name begins with '@' are localized using their full name, '@' included,
            // as the StringsTemplate key; other labels keep their prefab text.
            if (lb.name.StartsWith("@")) {
                lb.text = StringsTemplate.Tem(lb.name).text;
            }
        }

        return newObject;
    }

    public static GameObject InstantiateDump(string prefabFullpath, GameObject parent, bool layerFollowParent = true) {
        // Builds the localized instance first, then WJUtils.AddChild attaches it to parent.
        return WJUtils.AddChild(parent, Common.InstantiateDump(prefabFullpath), layerFollowParent);
    }
}
