/*
 * Holds a fixed table of display texts keyed by name and filled into a shared static dictionary on
 * the first call to Dic. Tem joins its arguments with colons and returns the matching entry or
 * null.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class StringsTemplate
{

    #region 字段
    public string key;
    public string text = string.Empty; // 文本
    protected static Dictionary<string, StringsTemplate> msData = new Dictionary<string,StringsTemplate>();
    protected static bool msIsInit = false;
    #endregion

    // NOTE ：以下 代码部分 系统生成 请勿修改
    #region 模板数据
    public static Dictionary<string, StringsTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;

            StringsTemplate temp;
	temp = new StringsTemplate();
	// Keys here use underscores, not colons, so Tem("P040", "day1") builds "P040:day1" and returns
	// null; pass "P040_day1" as one argument.
	temp.key = "P040_day1";
	temp.text = "第1天";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "P040_day2";
	temp.text = "第2天";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "P040_day3";
	temp.text = "第3天";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "P040_day4";
	temp.text = "第4天";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "P040_day5";
	temp.text = "第5天";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "P040_day6";
	temp.text = "第6天";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "P040_day7";
	temp.text = "第7天";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "Store_buy";
	temp.text = "购买";
	msData.Add(temp.key, temp);
	temp = new StringsTemplate();
	temp.key = "Tips_1";
	temp.text = "请连接网络后再试!";
	msData.Add(temp.key, temp);


        }

        // Returns the live dictionary, so an entry a caller adds becomes visible to Tem.
        return msData;
    }


    public static StringsTemplate Tem(params object[] keys)
    {
        StringsTemplate.Dic();

        // An empty argument list throws at keys[0], and an unknown key returns null.
        StringBuilder str = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
            {
                str.Append(":").Append(keys[i].ToString());
            }
        }

        StringsTemplate temp;
        if (msData.TryGetValue(str.ToString(), out temp))
        {
            return temp;
        }

        return null;
    }

    #endregion

}
