/*
 * Holds a GetFreeTimes count for nine item keys, which are the same names StoreTemplate uses for
 * its items. Dic fills a shared static dictionary once on first use, and Tem returns the entry for
 * an exact key or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class VideoGetFreeTemplate
{

    #region 字段
    public string key;
    public int GetFreeTimes; // 看视频解锁次数
    protected static Dictionary<string, VideoGetFreeTemplate> msData = new Dictionary<string,VideoGetFreeTemplate>();
    protected static bool msIsInit = false;
    #endregion

    // NOTE ：以下 代码部分 系统生成 请勿修改
    #region 模板数据
    public static Dictionary<string, VideoGetFreeTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;

            VideoGetFreeTemplate temp;
	temp = new VideoGetFreeTemplate();
	temp.key = "WashingMachine";
	// Every entry uses 3; a key that is not listed, such as "GetAll" or "NoAds", makes Tem return
	// null rather than a default count.
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "ClosetCleanup";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "CarWash";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "LemonSnack";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "BambooTreat";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "FloorBuffer";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "ElephantShower";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "VacuumCleaner";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);
	temp = new VideoGetFreeTemplate();
	temp.key = "MilkDrink";
	temp.GetFreeTimes = 3;
	msData.Add(temp.key, temp);


        }

        return msData;
    }


    /// <summary>
    /// Arguments are joined with colons before the lookup, and no key here contains one, so only a
    /// single-argument call can find an entry.
    /// </summary>
    public static VideoGetFreeTemplate Tem(params object[] keys)
    {
        VideoGetFreeTemplate.Dic();

        StringBuilder str = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
            {
                str.Append(":").Append(keys[i].ToString());
            }
        }

        VideoGetFreeTemplate temp;
        if (msData.TryGetValue(str.ToString(), out temp))
        {
            return temp;
        }

        return null;
    }

    #endregion

}
