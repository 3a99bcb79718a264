/*
 * Builds the achievement pop-up from its prefab under Screen_Center. It turns on only the trophies
 * whose object names IsAchieve reports as reached, and closes through the PopupBoxBase hide path
 * when Close is clicked.
 */
using UnityEngine;

/// <summary>
/// 成就面板: 每个奖杯以成就名命名, 已达成的显示; Close 关闭.
/// </summary>
public class Achievement : PopupBoxBase
{
    public static void ShowAchievement(bool isAnimation)
    {
        GameObject go = WJUtils.InstantiatePrefab("UI/Prefab/Achievement", GameObject.Find("UI Root/Screen_Center"));
        go.name = "Achievement";
        go.GetComponent<Achievement>().Show(null, isAnimation ? PopupMode.ScaleOutback : PopupMode.None);
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
        foreach (Transform trophy in transform.Find("Trophies"))
        {
            trophy.gameObject.SetActive(GameProgressDate.Instance.IsAchieve(trophy.name));
        }
        transform.Find("Close").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickClose));
    }

    protected void OnClickClose()
    {
        // Hide clears mIsShowed at once, so a second click during the scale-out animation returns
        // here instead of playing the sound and hiding again.
        if (!mIsShowed)
        {
            return;
        }
        Common.PlaySoundEffect("Common:button");
        Hide(null, true);
    }
}
