/*
 * Static helpers for playing a reward video with a completion callback and for writing a texture
 * as a PNG file under the persistent data path.
 */
using System.IO;
using UnityEngine;

public class GameUtils
{
    /// <summary>
    /// 播放激励视频, 看完后回调; 视频没准备好时什么都不做
    /// </summary>
    public static void PlayGetFreeRewardVideo(string key, ED_Void callback)
    {
        // When the video is not ready, only a log line is written and the callback is never
        // called, so callers get no failure signal.
        if (!WJUtils.IsGetFreeRewardVideoReady(false))
        {
            Debug.Log("GetFreeRewardVideo not ready: " + key);
            return;
        }
        // The wrapper lets callers pass a null callback.
        WJUtils.PlayGetFreeRewardVideo(key, true, () =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 把图片存成 png 到 persistentDataPath 下
    /// </summary>
    public static void SaveTextureToPersistent(Texture2D tex, string name)
    {
        string path = Path.Combine(Application.persistentDataPath, name);
        // WriteAllBytes replaces any file already at that path.
        File.WriteAllBytes(path, tex.EncodeToPNG());
        Debug.Log("SaveTextureToPersistent: " + path);
    }
}
