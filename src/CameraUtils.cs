using UnityEngine;

public class CameraUtils
{
    /// <summary>
    /// 屏幕宽高比相对 16:9 的倍数, 大于 1 表示屏幕比 16:9 更宽
    /// </summary>
    public static float getTimes()
    {
        return (Screen.width / (float)Screen.height) / (16f / 9f);
    }
}
