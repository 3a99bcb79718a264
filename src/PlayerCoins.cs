/*
 * Shows either the saved coin count or the level derived from it in a box under Screen_Top. It
 * polls the saved value every frame and rewrites the label only when the shown value changes.
 */
using UnityEngine;

/// <summary>
/// 金币盒子: 挂在 GoldBox (或 LevelBox) 上, 子物体 Label 随金币变化显示金币数 (或等级)
/// </summary>
public class PlayerCoins : MonoBehaviour
{
    public bool mIsLevel = false;   // true: 显示等级
    protected UILabel mLabel;
    /// <summary>
    /// Starts at -1, a value that ChangeCoins never stores and GetLevel never returns, so the first
    /// Refresh always writes the label.
    /// </summary>
    protected int mShowValue = -1;

    public static void CreateCoinsLabel()
    {
        Create("UI/Prefab/GoldBox", "GoldBox", false);
    }

    public static GameObject Create(string path, string name, bool isLevel)
    {
        GameObject box = WJUtils.InstantiatePrefab(path, GameObject.Find("UI Root/Screen_Top"));
        box.name = name;
        PlayerCoins coins = box.AddComponent<PlayerCoins>();
        coins.mIsLevel = isLevel;
        coins.Refresh();
        return box;
    }

    void Update()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (mLabel == null)
        {
            mLabel = transform.Find("Label").GetComponent<UILabel>();
        }
        int coins = GameProgressDate.Instance.GetCoins();
        // In level mode the coin total is mapped through PlayerLevel.GetLevel, which gives a level
        // from 0 to 5.
        int value = mIsLevel ? PlayerLevel.GetLevel(coins) : coins;
        if (value != mShowValue)
        {
            mShowValue = value;
            mLabel.text = value.ToString();
        }
    }
}
