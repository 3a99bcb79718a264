/*
 * Keeps the player's progress flags, sign-in record, completed mini-game count, achievements and
 * coins as PlayerPrefs entries behind a singleton. Each setter writes and saves at once. Each
 * getter reads with a default for keys never written, and the flags are stored as ints where only
 * 1 counts as true.
 */
using UnityEngine;

/// <summary>
/// 游戏进度, 存在 PlayerPrefs 中, 每次修改立即保存
/// </summary>
public class GameProgressDate : Singleton<GameProgressDate>
{
    #region 存储的key
    public const string KEY_RUN_GAME_COUNT = "RunGameCount";           // 游戏运行的次数
    public const string KEY_FIRST_LANUCH = "IsFirstLanuchGame";        // 是否第一次启动
    public const string KEY_CLICK_PLAY = "IsClickPlayRunMainScene";    // 是否点了开始按钮进入主场景
    public const string KEY_RUN_SIGN_TODAY = "IsRunnedSignSceneToday"; // 今天是否进过签到场景
    public const string KEY_SIGN_INFO = "SignInfo";                    // 签到信息 "year/month/day_count"
    public const string KEY_COMPLETE_GAME_COUNT = "CompleteGameCount"; // 完成小游戏的个数, 小游戏场景写入
    public const string KEY_ACHIEVE_PREFIX = "Achieve_";               // 成就, 后接成就名
    public const string KEY_COINS = "Coins";                           // 金币
    #endregion

    #region 运行次数
    public void AddFirstRunGame()
    {
        // Reads the count with a default of 0, so the first call stores 1.
        SetInt(KEY_RUN_GAME_COUNT, PlayerPrefs.GetInt(KEY_RUN_GAME_COUNT, 0) + 1);
    }

    public bool IsFirstLanuchGame()
    {
        // Defaults to 1, so this stays true until DisenableFirstLanuchGame stores 0.
        return PlayerPrefs.GetInt(KEY_FIRST_LANUCH, 1) == 1;
    }

    public void DisenableFirstLanuchGame()
    {
        SetInt(KEY_FIRST_LANUCH, 0);
    }
    #endregion

    #region 开始按钮
    public void ClickPlayRunMainScene()
    {
        SetInt(KEY_CLICK_PLAY, 1);
    }

    public bool IsClickPlayRunMainScene()
    {
        return PlayerPrefs.GetInt(KEY_CLICK_PLAY, 0) == 1;
    }

    public void DisenableClickPlayRunMainScene()
    {
        SetInt(KEY_CLICK_PLAY, 0);
    }
    #endregion

    #region 签到
    public void RunSignSceneToday()
    {
        SetInt(KEY_RUN_SIGN_TODAY, 1);
    }

    public bool IsRunnedSignSceneToday()
    {
        return PlayerPrefs.GetInt(KEY_RUN_SIGN_TODAY, 0) == 1;
    }

    public void DisenableRunSignSceneToday()
    {
        SetInt(KEY_RUN_SIGN_TODAY, 0);
    }

    public void SaveSignInfo(string info)
    {
        PlayerPrefs.SetString(KEY_SIGN_INFO, info);
        PlayerPrefs.Save();
    }

    public string GetSignInfo()
    {
        // Returns a fixed default record with a count of 0 when no sign-in has been saved.
        return PlayerPrefs.GetString(KEY_SIGN_INFO, "1970/1/1_0");
    }
    #endregion

    #region 小游戏与成就
    public bool IsCompleteFirstGame()
    {
        // These compare the stored count for equality, so a count of 2 makes IsCompleteFirstGame
        // false.
        return PlayerPrefs.GetInt(KEY_COMPLETE_GAME_COUNT, 0) == 1;
    }

    public bool IsCompleteSecondGame()
    {
        return PlayerPrefs.GetInt(KEY_COMPLETE_GAME_COUNT, 0) == 2;
    }

    public bool IsAchieve(string name)
    {
        // The key is the prefix plus the trophy name, so a trophy named X reads Achieve_X; a
        // missing key reads as not reached.
        return PlayerPrefs.GetInt(KEY_ACHIEVE_PREFIX + name, 0) == 1;
    }
    #endregion

    #region 金币
    public void ChangeCoins(int count)
    {
        // Negative changes are allowed, but the balance never goes below zero: 30 plus -50 stores
        // 0.
        SetInt(KEY_COINS, Mathf.Max(0, GetCoins() + count));
    }

    public int GetCoins()
    {
        return PlayerPrefs.GetInt(KEY_COINS, 0);
    }
    #endregion

    private void SetInt(string key, int value)
    {
        // Saving after every write keeps progress on disk even if the app is closed right
        // afterwards.
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }
}
