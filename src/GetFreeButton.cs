using UnityEngine;

/// <summary>
/// 商店项的 "看视频免费" 按钮: 播放奖励视频, 显示已看次数, 看满解锁该项.
/// </summary>
public class GetFreeButton : MonoBehaviour
{
    /// <summary>
    /// Same prefix as SceneLockPanel and PBaseScene, which count the watched videos under it.
    /// </summary>
    private const string _get_free_key = "_getfreepanel_";

    public string key;

    protected UILabel mTimes;

    public static GetFreeButton GenCreate(GameObject parent, string key)
    {
        GameObject go = WJUtils.InstantiatePrefab("UI/Prefab/GetFreeButton", parent);
        go.name = "GetFree";
        GetFreeButton button = go.GetComponent<GetFreeButton>();
        button.key = key;
        return button;
    }

    void Start()
    {
        OnNotityGetFree();
    }

    void OnClick()
    {
        Common.PlaySoundEffect("Common:button");
        if (WJUtils.IsGetFreeRewardVideoReady(false, string.Empty))
        {
            WJUtils.PlayGetFreeRewardVideo(_get_free_key + key, true, null);
        }
        else
        {
            ConnectTips.ShowConnectTips("Tips_1");
        }
    }

    /// <summary>
    /// Shows "watched/total"; once the total is reached the item is unlocked as SceneLockPanel does.
    /// </summary>
    public void OnNotityGetFree()
    {
        int total = VideoGetFreeTemplate.Tem(key).GetFreeTimes;
        int times = Mathf.Min(PlayerPrefs.GetInt(_get_free_key + key, 0), total);
        if (mTimes == null)
        {
            mTimes = transform.Find("Times").GetComponent<UILabel>();
        }
        mTimes.text = times.ToString() + "/" + total.ToString();

        if (times >= total && PlayerPrefs.GetInt("VIDEO_" + key + "_GetFree", 0) != 1)
        {
            PlayerPrefs.SetInt("VIDEO_" + key + "_GetFree", 1);
            PlayerPrefs.Save();
            WJUtils.SetInAppPurchased(StoreTemplate.Tem(key).IapId, true);
        }
    }
}
