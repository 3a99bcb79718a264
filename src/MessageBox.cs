/*
 * Instantiates a message prefab under UI Root and puts the text into its Label. A click on its OK
 * button plays the button sound, destroys the box and reports Result.OK to the caller's callback.
 */
using UnityEngine;

/// <summary>
/// 消息框: 在 UI Root 下显示预制体, 标签为提示文字, 点 OK 回调并关闭.
/// </summary>
public class MessageBox : MonoBehaviour
{
    public enum Type
    {
        OK = 4,
    }

    public enum Result
    {
        OK,
    }

    public delegate void EventMessageBoxCallback(MessageBox.Result result);

    protected EventMessageBoxCallback mCallback;

    #region Popup

    public static MessageBox Popup(string text, Type type, EventMessageBoxCallback callback, string prefabPath)
    {
        GameObject go = WJUtils.InstantiatePrefab(prefabPath, GameObject.Find("UI Root"));
        go.name = "MessageBox";
        MessageBox box = go.GetComponent<MessageBox>();
        box.mCallback = callback;
        box.transform.Find("Label").GetComponent<UILabel>().text = text;
        return box;
    }

    #endregion

    void Awake()
    {
        transform.Find("OK").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickOK));
    }

    protected void OnClickOK()
    {
        Common.PlaySoundEffect("Common:button");
        // The callback is taken and cleared before Destroy so it can run only once; Unity applies
        // Destroy at the end of the frame, so the callback can still touch the box.
        EventMessageBoxCallback callback = mCallback;
        mCallback = null;
        Destroy(gameObject);
        if (callback != null)
        {
            callback(Result.OK);
        }
    }
}
