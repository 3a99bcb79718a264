/*
 * Holds a fixed table of sign-in reward entries, each a string key with a Number, in a static
 * dictionary that is filled once on first use. Lis and Tem both call Dic first so the table exists
 * before lookup. Lis returns every entry under a key prefix, and Tem returns the single entry for
 * an exact key.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class SignRewardsTemplate
{

    #region 字段
    /// <summary>
    /// Dictionary key, made of ":"-separated parts, that Lis and Tem match against.
    /// </summary>
    public string key;
    public int Number; // 奖励个数
    protected static Dictionary<string, SignRewardsTemplate> msData = new Dictionary<string,SignRewardsTemplate>();
    /// <summary>
    /// Guards Dic so the table is built only once; Add throws on a duplicate key, so a second fill
    /// would fail.
    /// </summary>
    protected static bool msIsInit = false;
    #endregion

    // NOTE ：以下 代码部分 系统生成 请勿修改
    #region 模板数据
    public static List<SignRewardsTemplate> Lis(params object[] keys)
    {
        SignRewardsTemplate.Dic();

        // Each part gets a trailing ":", so ("Coin_01") gives "Coin_01:". With no arguments the
        // key stays empty and every entry matches.
        string key = string.Empty;
        foreach (object partKey in keys)
        {
            key += partKey.ToString() + ":";
        }

        List<SignRewardsTemplate> res = new List<SignRewardsTemplate>();
        foreach (var pair in msData)
        {
            // Appending ":" to the stored key makes the match work on whole parts only. "Coin_01:"
            // starts with "Coin_01:", but "Coin_01:" does not start with "Coin:", so a prefix must
            // end where a part ends.
            if ((pair.Key.ToString() + ":").StartsWith(key))
            {
                res.Add(pair.Value);
            }
        }
        return res;
    }

    public static Dictionary<string, SignRewardsTemplate> Dic()
    {
        if (!msIsInit)
        {
            // The flag is set before the entries are added.
            msIsInit = true;

            SignRewardsTemplate temp;
	temp = new SignRewardsTemplate();
	temp.key = "Coin_01";
	temp.Number = 100;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Coin_02";
	temp.Number = 175;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Coin_03";
	temp.Number = 250;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Coin_04";
	temp.Number = 400;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Coin_05";
	temp.Number = 700;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Coin_06";
	temp.Number = 1300;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Coin_07";
	temp.Number = 2500;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Level_01";
	temp.Number = 100;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Level_02";
	temp.Number = 400;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Level_03";
	temp.Number = 900;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Level_04";
	temp.Number = 1600;
	msData.Add(temp.key, temp);
	temp = new SignRewardsTemplate();
	temp.key = "Level_05";
	temp.Number = 2500;
	msData.Add(temp.key, temp);


        }

        return msData;
    }


    public static SignRewardsTemplate Tem(params object[] keys)
    {
        SignRewardsTemplate.Dic();

        // Parts are joined with ":" and no trailing ":", so Tem("Coin_03") finds the key "Coin_03"
        // and returns Number 250. An empty argument list throws here.
        StringBuilder str = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
            {
                str.Append(":").Append(keys[i].ToString());
            }
        }

        SignRewardsTemplate temp;
        if (msData.TryGetValue(str.ToString(), out temp))
        {
            return temp;
        }

        // A key that is not in the table gives null, not an exception.
        return null;
    }

    #endregion

}
