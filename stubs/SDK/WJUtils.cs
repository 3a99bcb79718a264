// Stand-in for the maker's SDK utilities: object lookups and prefabs, plus the device services (ads, store, reward video, dialogs), which print what was asked and answer plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class WJUtils {

    public enum ChartboostLocation {
        HomeScreen,
        Default,
        LevelComplete,
    }

    public delegate void GetFreeRewardVideoDelegate(string key, int rewarded);
    public delegate void InAppCallback(int tag, string value);

    public static event GetFreeRewardVideoDelegate OnGetFreeRewardVideoCallback;
    public static event GetFreeRewardVideoDelegate OnGetFreeRewardVideoClose;

    // Banner size in pixels while it shows.
    const float BANNER_HEIGHT = 150f;
    // A reward video "plays" this long.
    const float VIDEO_SECONDS = 0.5f;

    // What the game reads back: ids marked bought, get-free keys unlocked by a video, ads state.
    static HashSet<string> sPurchased = new HashSet<string>();
    static HashSet<string> sUnlocked = new HashSet<string>();
    static bool sAdsRemoved;
    static bool sBannerVisible;
    static Texture2D sLastCapture;
    static WJServiceRunner sRunner;

    static void Call(string what) {
        Player.Print("[WJUtils] " + what);
    }

    #region objects
    public static GameObject FindGameObjectByName(GameObject parent, string name) {
        if (parent == null) {
            return null;
        }
        foreach (Transform child in parent.transform) {
            if (child.name == name) {
                return child.gameObject;
            }
        }
        return null;
    }

    public static GameObject FindGameObjectByNameInAllChildren(GameObject parent, string name) {
        if (parent == null) {
            return null;
        }
        foreach (Transform child in parent.transform) {
            if (child.name == name) {
                return child.gameObject;
            }
            GameObject found = FindGameObjectByNameInAllChildren(child.gameObject, name);
            if (found != null) {
                return found;
            }
        }
        return null;
    }

    public static T FindComponent<T>(GameObject parent, string name) where T : Component {
        GameObject go = FindGameObjectByName(parent, name);
        return go != null ? go.GetComponent<T>() : null;
    }

    // The copy keeps the prefab's name (the game finds it by that name later).
    public static GameObject InstantiatePrefab(string path, GameObject parent = null) {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null) {
            Debug.LogError("WJUtils.InstantiatePrefab: no prefab " + path);
            return null;
        }
        GameObject go = parent != null ? (GameObject)UnityEngine.Object.Instantiate(prefab, parent.transform)
                                       : (GameObject)UnityEngine.Object.Instantiate(prefab);
        go.name = prefab.name;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject go, bool layerFollowParent) {
        if (parent != null) {
            go.transform.SetParent(parent.transform, false);
            if (layerFollowParent) {
                go.layer = parent.layer;
            }
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static int RandomInt(int max) {
        return UnityEngine.Random.Range(0, max);
    }

    // The UI Root is 768 NGUI units high.
    public static Vector2 Pixel2Ngui(Vector2 pixels) {
        return pixels * (768f / Screen.height);
    }
    #endregion

    #region device
    public static void Start(string packageName, string appKey) { Call("Start " + packageName); }
    public static void SetTorvilorNativeAndroidVersion(int version) { Call("SetTorvilorNativeAndroidVersion " + version); }
    public static void SyncHuaWeiStorePlist() { Call("SyncHuaWeiStorePlist"); }
    public static bool IsUseNewAndroidAdRule() { return false; }
    public static string GetChannelName() { return string.Empty; }

    public static bool IsNetworkAvailable() {
        return Environment.GetEnvironmentVariable("NETWORK") != "off";
    }

    public static string GetThisAppVerName() {
        return typeof(WJUtils).Assembly.GetName().Version.ToString();
    }

    public static void CallAction_Void(int code, string arg) {
        string what = code == 14 ? " (init)" : code == 16 ? " (exit dialog)" : code == 31 ? " (interstitial)"
                    : code == _ScriptSubscriber.PlayGetFreeRewardVideo ? " (free reward video prompt)" : string.Empty;
        Call("CallAction_Void " + code + what);
    }

    public static void UmengEvent(string eventId) { Call("UmengEvent " + eventId); }
    public static void OpenURL(string url) { Call("OpenURL " + url); }
    public static void SendEMail(string mail) { Call("SendEMail " + mail); }
    #endregion

    #region in-app purchase: no store, nothing is bought
    public static bool IsInAppPurchased(params string[] ids) {
        foreach (string id in ids) {
            if (sPurchased.Contains(id)) {
                return true;
            }
        }
        return false;
    }

    public static void SetInAppPurchased(string id, bool purchased) {
        Call("SetInAppPurchased " + id + " " + purchased);
        if (purchased) {
            sPurchased.Add(id);
        } else {
            sPurchased.Remove(id);
        }
    }

    public static void InAppPurchase(int tag, string id, InAppCallback callback) {
        Call("InAppPurchase " + id + ": no store, not bought");
        Later(0f, () => { if (callback != null) callback(tag, "F"); });
    }

    public static void InAppRestore(int tag, InAppCallback callback) {
        Call("InAppRestore: nothing to restore");
        Later(0f, () => { if (callback != null) callback(tag, "N"); });
    }

    public static List<object> GetProductInfoList() {
        return new List<object>();
    }

    public static void SetIapDisabled(bool disabled) { Call("SetIapDisabled " + disabled); }

    public static void SetAdsRemoved(bool removed) {
        Call("SetAdsRemoved " + removed);
        sAdsRemoved = removed;
        if (removed) {
            sBannerVisible = false;
        }
    }

    public static bool IsAdsRemoved() { return sAdsRemoved; }
    #endregion

    #region ads
    public static void ShowAds(string adsId, char position, int x, int y) {
        Call("ShowAds " + position + " " + x + "," + y + (sAdsRemoved ? ": ads removed" : string.Empty));
        sBannerVisible = !sAdsRemoved;
    }

    public static void HideAds() {
        Call("HideAds");
        sBannerVisible = false;
    }

    public static bool IsAdsVisible() { return sBannerVisible; }
    public static bool IsAdsReallyVisible() { return sBannerVisible; }

    public static Vector2 GetAdsRealSize(char position) {
        return sBannerVisible ? new Vector2(Screen.width, BANNER_HEIGHT) : Vector2.zero;
    }

    public static void PrepareAdsFullScreen(string adsId) { Call("PrepareAdsFullScreen"); }
    #endregion

    #region reward video
    public static bool IsGetFreeRewardVideoReady(bool show = false, string key = "") {
        return IsNetworkAvailable();
    }

    public static bool IsGetFreeUnlocked(string key) {
        return sUnlocked.Contains(key);
    }

    // Plays over the next frames, then unlocks the key, raises the reward event, calls back and raises the close event.
    public static void PlayGetFreeRewardVideo(string key, bool showTip, Action callback) {
        if (!IsGetFreeRewardVideoReady()) {
            Call("PlayGetFreeRewardVideo " + key + ": no video ready");
            return;
        }
        Call("PlayGetFreeRewardVideo " + key);
        Later(VIDEO_SECONDS, () => {
            Call("reward video " + key + " watched");
            sUnlocked.Add(key);
            if (OnGetFreeRewardVideoCallback != null) OnGetFreeRewardVideoCallback(key, 1);
            if (callback != null) callback();
            if (OnGetFreeRewardVideoClose != null) OnGetFreeRewardVideoClose(key, 1);
        });
    }
    #endregion

    #region screenshot and sharing
    public static Texture2D CaptureScreen(Camera camera) {
        Call("CaptureScreen");
        sLastCapture = new Texture2D(Screen.width, Screen.height);
        return sLastCapture;
    }

    public static void AppendWatermarkTemplate(GameObject watermark, Action<Texture2D> callback) {
        Call("AppendWatermarkTemplate");
        Texture2D tex = sLastCapture;
        Later(0f, () => { if (callback != null) callback(tex); });
    }

    public static string SaveLastScreenshot(bool toAlbum) {
        string path = Path.Combine(Path.GetTempPath(), "wj_last_screenshot.png");
        File.WriteAllBytes(path, (sLastCapture ?? new Texture2D(Screen.width, Screen.height)).EncodeToPNG());
        Call("SaveLastScreenshot " + path);
        return path;
    }

    public static void ReleaseLastScreenshot() { Call("ReleaseLastScreenshot"); sLastCapture = null; }
    public static void SaveLastScreenshotToSystemAlbum(string album) { Call("SaveLastScreenshotToSystemAlbum " + album); }
    public static void SharePhoto(string path, string text, string appId) { Call("SharePhoto " + path); }
    #endregion

    #region rating, more games, notifications
    public static void PromptForRating(string title, string message, string url, bool force) { Call("PromptForRating " + url); }
    public static void FirstTimeRating(string title, string message, string url) { Call("FirstTimeRating " + url); }
    public static void CheckRatingOnStartup(string title, string message, string url, bool force) { Call("CheckRatingOnStartup"); }
    public static void GameCenterShowLeaderBoard() { Call("GameCenterShowLeaderBoard"); }
    public static void NativeGamePromotion() { Call("NativeGamePromotion"); }
    public static bool IsMoreGameEnabled() { return true; }
    public static void UpdateMoreGameData(string appId) { Call("UpdateMoreGameData"); }
    public static void HideMoreGameButton() { Call("HideMoreGameButton"); }

    public static void ShowMoreGameButton(int x, int y, int width, int height, string appId, string url) {
        Call("ShowMoreGameButton " + x + "," + y);
    }

    // The dialog opens and is closed at once; the application hears both.
    public static void ShowMoreGameDialog(string appKey, string url) {
        Call("ShowMoreGameDialog");
        WJApplication app = UnityEngine.Object.FindObjectOfType<WJApplication>();
        if (app != null) {
            app.OnMoreGameEvent(MoreGameEvent.Show);
            app.OnMoreGameEvent(MoreGameEvent.Close);
        }
    }

    public static void RegisterNotification() { Call("RegisterNotification"); }
    public static void ClearAllLocalNotifications() { Call("ClearAllLocalNotifications"); }

    public static void AddCommonLocalNotifications(string nextDay, string thirdDay, string fourthDay) {
        Call("AddCommonLocalNotifications " + nextDay + " | " + thirdDay + " | " + fourthDay);
    }
    #endregion

    // Runs an answer on a later frame, as the device does, from an object kept across scenes.
    static void Later(float seconds, Action action) {
        if (sRunner == null) {
            GameObject go = new GameObject("WJUtils");
            UnityEngine.Object.DontDestroyOnLoad(go);
            sRunner = go.AddComponent<WJServiceRunner>();
        }
        sRunner.StartCoroutine(AfterDelay(seconds, action));
    }

    static IEnumerator AfterDelay(float seconds, Action action) {
        if (seconds > 0f) {
            yield return new WaitForSeconds(seconds);
        } else {
            yield return null;
        }
        action();
    }
}

// Runs WJUtils's delayed answers.
class WJServiceRunner : MonoBehaviour {
}
