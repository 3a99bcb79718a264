/*
 * Holds a table of notification texts, filled on first access and looked up by a key built from
 * colon-joined parts.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class MessageTemplate
{

    #region 字段
    public string key;
    public string Text = string.Empty; // 文本
    protected static Dictionary<string, MessageTemplate> msData = new Dictionary<string,MessageTemplate>();
    protected static bool msIsInit = false;
    #endregion

    // NOTE ：以下 代码部分 系统生成 请勿修改
    #region 模板数据
    public static Dictionary<string, MessageTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before filling so the table is built only once; later calls return the same
            // dictionary.
            msIsInit = true;

            MessageTemplate temp;
	temp = new MessageTemplate();
	temp.key = "notify:nextday";
	temp.Text = "熊猫宝宝想你了，快来陪它玩吧！";
	// Dictionary.Add throws on a repeated key, so each key added here must be unique.
	msData.Add(temp.key, temp);
	temp = new MessageTemplate();
	temp.key = "notify:thirdday";
	temp.Text = "今天的金币已经准备好了，快来领取吧！";
	msData.Add(temp.key, temp);
	temp = new MessageTemplate();
	temp.key = "notify:fourthday";
	temp.Text = "好久不见！熊猫宝宝在等你回来照顾它哦！";
	msData.Add(temp.key, temp);


        }

        return msData;
    }


    public static MessageTemplate Tem(params object[] keys)
    {
        MessageTemplate.Dic();

        // keys[0] is read unconditionally, so at least one key is required; further parts are
        // joined with colons, e.g. Tem("notify", "nextday") looks up "notify:nextday".
        StringBuilder str = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; ++i)
            {
                str.Append(":").Append(keys[i].ToString());
            }
        }

        MessageTemplate temp;
        if (msData.TryGetValue(str.ToString(), out temp))
        {
            return temp;
        }

        // Unknown keys yield null rather than throwing.
        return null;
    }

    #endregion

}
