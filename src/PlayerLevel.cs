using UnityEngine;

/// <summary>
/// 玩家等级: 由金币数对照 SignRewardsTemplate 的 Level_01 ~ Level_05 得出, 低于 Level_01 为 0 级
/// </summary>
public class PlayerLevel : Singleton<PlayerLevel>
{
    public bool IsPopLevelUp = false;   // 升级时是否弹出提示

    public const int MAX_LEVEL = 5;

    public static void CreateLevelLabel()
    {
        PlayerCoins.Create("UI/Prefab/LevelBox", "LevelBox", true);
    }

    public static int GetLevel(int coins)
    {
        int level = 0;
        for (int i = 1; i <= MAX_LEVEL; i++)
        {
            if (coins >= SignRewardsTemplate.Tem("Level_0" + i).Number)
            {
                level = i;
            }
        }
        return level;
    }
}
