/*
 * Holds the scroll icon table: each entry's type, whether it starts locked, the product that
 * unlocks it, whether a video can unlock it and its coin cost. The table is filled once on first
 * access. Entries are found by a colon-joined key through Tem, or by leading key segments through
 * Lis. In the data shown, every entry is a SceneIcon costing 0, and the locked entries are exactly
 * those with a LockType and CanGetFree set.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class ScrollItemTemplate
{

    #region 字段
    public string key;
    public string Type = string.Empty; // 类型
    public bool IsLocked; // 是否上锁
    /// <summary>
    /// Left as the empty string for entries that are not locked.
    /// </summary>
    public string LockType = string.Empty; // 解锁的商品
    public bool CanGetFree; // 能否看视频解锁
    public int Costed; // 花费金币
    protected static Dictionary<string, ScrollItemTemplate> msData = new Dictionary<string,ScrollItemTemplate>();
    protected static bool msIsInit = false;
    #endregion

    // NOTE ：以下 代码部分 系统生成 请勿修改
    #region 模板数据
    public static List<ScrollItemTemplate> Lis(params object[] keys)
    {
        ScrollItemTemplate.Dic();

        // Each part is followed by a colon, so Lis("Icon_P001") builds "Icon_P001:".
        string key = string.Empty;
        foreach (object partKey in keys)
        {
            key += partKey.ToString() + ":";
        }

        List<ScrollItemTemplate> res = new List<ScrollItemTemplate>();
        // Results follow the dictionary's enumeration order, which Dictionary does not promise to
        // be sorted by key.
        foreach (var pair in msData)
        {
            // Adding a colon to each stored key makes matches whole segments only: "Icon_P001:"
            // starts with "Icon_P001:", but Lis("Icon_P00") builds "Icon_P00:" and matches
            // nothing. With no arguments the built key is empty and every entry is returned.
            if ((pair.Key.ToString() + ":").StartsWith(key))
            {
                res.Add(pair.Value);
            }
        }
        return res;
    }

    public static Dictionary<string, ScrollItemTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before filling so the table is built only once; later calls return the same
            // dictionary.
            msIsInit = true;

            ScrollItemTemplate temp;
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P001";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "CarWash";
	temp.CanGetFree = true;
	temp.Costed = 0;
	// Dictionary.Add throws on a repeated key, so each key in this list must be unique.
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P002";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P003";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P004";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "ElephantShower";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P005";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "WashingMachine";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P006";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P007";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "ClosetCleanup";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P008";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P009";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P010";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P011";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P012";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P013";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "LemonSnack";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P014";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "BambooTreat";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P015";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "FloorBuffer";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P016";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P017";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "VacuumCleaner";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P018";
	temp.Type = "SceneIcon";
	temp.IsLocked = true;
	temp.LockType = "MilkDrink";
	temp.CanGetFree = true;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P019";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P020";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	// Keys need not be consecutive: after Icon_P020 the table goes on with Icon_P022 and
	// Icon_P054.
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P022";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);
	temp = new ScrollItemTemplate();
	temp.key = "Icon_P054";
	temp.Type = "SceneIcon";
	temp.IsLocked = false;
	temp.CanGetFree = false;
	temp.Costed = 0;
	msData.Add(temp.key, temp);


        }

        return msData;
    }


    public static ScrollItemTemplate Tem(params object[] keys)
    {
        ScrollItemTemplate.Dic();

        // keys[0] is read unconditionally, so at least one key must be passed; Tem("Icon_P001")
        // looks up "Icon_P001" directly, and several parts are joined with colons.
        StringBuilder str = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
            {
                str.Append(":").Append(keys[i].ToString());
            }
        }

        ScrollItemTemplate temp;
        if (msData.TryGetValue(str.ToString(), out temp))
        {
            return temp;
        }

        // Unknown keys yield null, which IconItem.Generate stores as its Template.
        return null;
    }

    #endregion

}
