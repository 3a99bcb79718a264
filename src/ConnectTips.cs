/*
 * Spawns a tip prefab under Screen_Center whose Label shows the text of a StringsTemplate key. It
 * then fades the label and destroys the object from its own per-frame timer, so each tip lives
 * SHOW_TIME plus FADE_TIME seconds in all.
 */
using UnityEngine;

/// <summary>
/// 提示条 (如 "请连接网络"): 显示在 Screen_Center 下, 约 2 秒后淡出并销毁.
/// </summary>
public class ConnectTips : MonoBehaviour
{
    private const float SHOW_TIME = 1.5f;
    private const float FADE_TIME = 0.5f;

    protected UILabel mLabel;
    protected float mTime;

    public static void ShowConnectTips(string key)
    {
        Create("UI/Prefab/Tips", key);
    }

    public static ConnectTips Create(string prefabPath, string key)
    {
        GameObject go = WJUtils.InstantiatePrefab(prefabPath, GameObject.Find("UI Root/Screen_Center"));
        go.name = "Tips";
        ConnectTips tips = go.GetComponent<ConnectTips>();
        if (tips == null)
        {
            tips = go.AddComponent<ConnectTips>();
        }
        tips.mLabel = go.transform.Find("Label").GetComponent<UILabel>();
        // When the key has no template entry, the key itself is shown as the text.
        StringsTemplate tem = StringsTemplate.Tem(key);
        tips.mLabel.text = tem != null ? tem.text : key;
        return tips;
    }

    // Driven from Update, not DOTween, so a page's DOTween.KillAll cannot leave it on screen.
    void Update()
    {
        mTime += Time.deltaTime;
        if (mTime > SHOW_TIME && mLabel != null)
        {
            // Alpha falls linearly over the fade: at mTime 1.75 it is 1 - 0.25 / 0.5 = 0.5, and
            // the clamp holds it at 0 from 2.0 on.
            mLabel.alpha = Mathf.Clamp01(1f - (mTime - SHOW_TIME) / FADE_TIME);
        }
        if (mTime >= SHOW_TIME + FADE_TIME)
        {
            Destroy(gameObject);
        }
    }
}
