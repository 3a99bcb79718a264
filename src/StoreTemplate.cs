/*
 * Holds a fixed table of store items, each with a purchase id and an icon name, keyed by a single
 * name such as "CarWash". Dic fills the shared static dictionary once on first use and builds each
 * purchase id at that moment from Common.PACKAGE_NAME plus a lowercase suffix. Tem looks up one
 * exact key and returns null when it is missing. Lis returns every entry whose key starts with the
 * given colon-separated parts.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class StoreTemplate
{

    #region 字段
    public string key;
    public string IapId = string.Empty; // 内购ID
    public string Icon = string.Empty; // 图标
    protected static Dictionary<string, StoreTemplate> msData = new Dictionary<string,StoreTemplate>();
    protected static bool msIsInit = false;
    #endregion

    // NOTE ：以下 代码部分 系统生成 请勿修改
    #region 模板数据
    public static List<StoreTemplate> Lis(params object[] keys)
    {
        StoreTemplate.Dic();

        // Each part gets a trailing colon, and so does each stored key, so only whole segments
        // match: Lis("Car") builds "Car:", which "CarWash:" does not start with, so CarWash is not
        // returned.
        string key = string.Empty;
        foreach (object partKey in keys)
        {
            key += partKey.ToString() + ":";
        }

        // With no arguments the prefix is empty and every entry is returned, in the dictionary's
        // enumeration order.
        List<StoreTemplate> res = new List<StoreTemplate>();
        foreach (var pair in msData)
        {
            if ((pair.Key.ToString() + ":").StartsWith(key))
            {
                res.Add(pair.Value);
            }
        }
        return res;
    }

    public static Dictionary<string, StoreTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;

            StoreTemplate temp;
	temp = new StoreTemplate();
	temp.key = "GetAll";
	temp.IapId = Common.PACKAGE_NAME + ".getall";
	temp.Icon = "icon_getall";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "NoAds";
	temp.IapId = Common.PACKAGE_NAME + ".noads";
	temp.Icon = "icon_noads";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	// This key and the eight after it are the same as VideoGetFreeTemplate's keys; GetAll and
	// NoAds have no entry there.
	temp.key = "WashingMachine";
	temp.IapId = Common.PACKAGE_NAME + ".washingmachine";
	temp.Icon = "icon_p005";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "ClosetCleanup";
	temp.IapId = Common.PACKAGE_NAME + ".closetcleanup";
	temp.Icon = "icon_p007";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "CarWash";
	temp.IapId = Common.PACKAGE_NAME + ".carwash";
	temp.Icon = "icon_p001";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "LemonSnack";
	temp.IapId = Common.PACKAGE_NAME + ".lemonsnack";
	temp.Icon = "icon_p013";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "BambooTreat";
	temp.IapId = Common.PACKAGE_NAME + ".bambootreat";
	temp.Icon = "icon_p014";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "FloorBuffer";
	temp.IapId = Common.PACKAGE_NAME + ".floorbuffer";
	temp.Icon = "icon_p015";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "ElephantShower";
	temp.IapId = Common.PACKAGE_NAME + ".elephantshower";
	temp.Icon = "icon_p004";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "VacuumCleaner";
	temp.IapId = Common.PACKAGE_NAME + ".vacuumcleaner";
	temp.Icon = "icon_p017";
	msData.Add(temp.key, temp);
	temp = new StoreTemplate();
	temp.key = "MilkDrink";
	temp.IapId = Common.PACKAGE_NAME + ".milkdrink";
	temp.Icon = "icon_p018";
	msData.Add(temp.key, temp);


        }

        return msData;
    }


    /// <summary>
    /// Exact match only: Tem("GetAll") finds its entry, while extra arguments are joined with
    /// colons, and no key here contains a colon.
    /// </summary>
    public static StoreTemplate Tem(params object[] keys)
    {
        StoreTemplate.Dic();

        StringBuilder str = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
            {
                str.Append(":").Append(keys[i].ToString());
            }
        }

        StoreTemplate temp;
        if (msData.TryGetValue(str.ToString(), out temp))
        {
            return temp;
        }

        return null;
    }

    #endregion

}
