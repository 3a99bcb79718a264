/*
 * Holds a fixed table of sound entries, each keyed by group and item names joined with a colon,
 * such as "BGM:000". Dic fills the shared static dictionary on its first call and hands back that
 * same dictionary on every later call. Tem calls Dic first, so a lookup never sees an empty table,
 * then joins its arguments with colons and returns the matching entry or null. Each entry is one
 * shared object, so a field changed through one lookup is seen by every later lookup of the same
 * key.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class SoundTemplate
{

    #region 字段
    /// <summary>
    /// Dictionary key for this entry; Tem rebuilds it from its arguments, so Tem("P021", "01")
    /// finds "P021:01".
    /// </summary>
    public string key;
    public string Name = string.Empty; // 音效名, 多个用:分隔随机播放
    public float Delay; // 延迟
    public bool IsLoop; // 是否循环
    public float Volume; // 音量
    public string MutexSoundID = string.Empty; // 互斥音效, 正在播放时不播
    public string MutexAndStopSoundID = string.Empty; // 互斥音效, 播放时停止它们
    /// <summary>
    /// Shared by all lookups for the whole run; filled once by Dic and never cleared here.
    /// </summary>
    protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string,SoundTemplate>();
    /// <summary>
    /// Guards Dic so the entries are added only once; on a second pass Dictionary.Add would throw,
    /// because every key would already exist.
    /// </summary>
    protected static bool msIsInit = false;
    #endregion

    // NOTE ：以下 代码部分 系统生成 请勿修改
    #region 模板数据
    public static Dictionary<string, SoundTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before the entries are added, so if an Add threw partway, later calls would
            // return the partial table and not retry.
            msIsInit = true;

            SoundTemplate temp;
	// Each entry follows the same pattern; a duplicated key makes Dictionary.Add throw an
	// ArgumentException, so keys must stay unique.
	temp = new SoundTemplate();
	temp.key = "Common:button";
	temp.Name = "common_button";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "Common:close";
	temp.Name = "common_close";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "Common:popup";
	temp.Name = "common_popup";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	// The seven BGM entries are the only ones here with IsLoop true; every entry uses Delay 0 and
	// Volume 1, and none sets the mutex fields.
	temp.key = "BGM:000";
	temp.Name = "bgm_000";
	temp.Delay = 0f;
	temp.IsLoop = true;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "BGM:001";
	temp.Name = "bgm_001";
	temp.Delay = 0f;
	temp.IsLoop = true;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "BGM:002";
	temp.Name = "bgm_002";
	temp.Delay = 0f;
	temp.IsLoop = true;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "BGM:003";
	temp.Name = "bgm_003";
	temp.Delay = 0f;
	temp.IsLoop = true;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "BGM:004";
	temp.Name = "bgm_004";
	temp.Delay = 0f;
	temp.IsLoop = true;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "BGM:005";
	temp.Name = "bgm_005";
	temp.Delay = 0f;
	temp.IsLoop = true;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "BGM:006";
	temp.Name = "bgm_006";
	temp.Delay = 0f;
	temp.IsLoop = true;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P021:01";
	temp.Name = "p021_01";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P021:02";
	temp.Name = "p021_02";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P021:03";
	temp.Name = "p021_03";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P021:04";
	temp.Name = "p021_04";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P021:05";
	temp.Name = "p021_05";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P040:yeah";
	temp.Name = "yeah";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P040:baby_mama";
	temp.Name = "baby_mama";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P040:vo-girl-come-back-everday-and-get-more-coins";
	temp.Name = "vo-girl-come-back-everday-and-get-more-coins";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P050:title";
	temp.Name = "title";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P050:click_title";
	temp.Name = "click_title";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P050:click_ball";
	temp.Name = "click_ball";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P050:click_milkbottle";
	temp.Name = "click_milkbottle";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P050:click_baby";
	temp.Name = "click_baby";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P050:click_mama";
	temp.Name = "click_mama";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P051:vo-girl-take-care-of-little-lu";
	temp.Name = "vo-girl-take-care-of-little-lu";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P053:vo-girl-watch-video-and-get-coins";
	temp.Name = "vo-girl-watch-video-and-get-coins";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P071:vo-girl-welcome-to-carwash";
	temp.Name = "vo-girl-welcome-to-carwash";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P071:001_baby_yiyiyaya";
	temp.Name = "001_baby_yiyiyaya";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P071:001_air";
	temp.Name = "001_air";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P071:001_water";
	temp.Name = "001_water";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P071:vo-girl-can-you-bath-elephant-sarah";
	temp.Name = "vo-girl-can-you-bath-elephant-sarah";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);
	temp = new SoundTemplate();
	temp.key = "P071:004_click_baby";
	temp.Name = "004_click_baby";
	temp.Delay = 0f;
	temp.IsLoop = false;
	temp.Volume = 1f;
	msData.Add(temp.key, temp);


        }

        // Returns the live dictionary, not a copy, so callers that add or remove entries change
        // what Tem finds.
        return msData;
    }


    /// <summary>
    /// Arguments are turned into text with ToString, so their types matter: Tem("BGM", "000")
    /// builds "BGM:000" and finds an entry, but Tem("BGM", 0) builds "BGM:0" and returns null.
    /// </summary>
    public static SoundTemplate Tem(params object[] keys)
    {
        // Called only to make sure msData is filled; its return value is not needed, because
        // msData is read directly below.
        SoundTemplate.Dic();

        // An empty argument list makes keys[0] throw IndexOutOfRangeException, and a null argument
        // makes ToString throw NullReferenceException.
        StringBuilder str = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
            {
                str.Append(":").Append(keys[i].ToString());
            }
        }

        SoundTemplate temp;
        // An unknown key gives null instead of throwing, so callers must check the result before
        // reading its fields.
        if (msData.TryGetValue(str.ToString(), out temp))
        {
            return temp;
        }

        return null;
    }

    #endregion

}
