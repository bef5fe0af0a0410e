/*
 * Handles string messages that store the device identifier, end the app, register sensitive words
 * as regexes and forward unified JSON callbacks. The forwarded callbacks go to observers keyed by
 * the notification id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Text.RegularExpressions;


//Notify管理器 取消继承功能
public class JALSAVIONotifyManager : MonoBehaviour
{

    private static bool _isOut = false;

    private static List<Regex> _sensitiveWords = new List<Regex>();


    /// <summary>
    /// Regex metacharacters that SensitiveWords escapes before it builds its pattern.
    /// </summary>
    private static string[] fbsArr = new string[]{
		"\\", "$", "(", ")", "*", "+", ".", "[", "]", "?", "^", "{", "}"
	};


    void ActivityInit(string imei)
	{
		BXGameConfigManager.Imei = imei;
	}

    void GetUserCodeNotif(string code)
    {
        BXGameConfigManager.Imei = code;
    }


    /// <summary>
    /// 非正常退出游戏 有的渠道不会回调 StatisticsExit
    /// </summary>
    /// <param name="msg"></param>
    void StatisticsExit(string msg)
    {
        if (!_isOut)
        {
            _isOut = true;
        }
        Application.Quit();
    }

    //敏感词 需要转义的；只过滤汉字不转义
    public void SensitiveWords(string words)
    {
        Debug.Log("BX -- " + words);
        // Each listed character gets a backslash so it matches literally; for example "a.b"
        // becomes "a\.b". Backslash is first in the array, so the backslashes added later are not
        // escaped again.
        foreach (string str in fbsArr)
        {
            if (words.Contains(str))
            {
                words = words.Replace(str, ("\\" + str));
            }
        }

        try
        {
            // The pattern matches any string containing the word anywhere; a pattern that still
            // fails to compile is logged and not added.
            Regex reg = new Regex(".*(" + words + ").*");
            _sensitiveWords.Add(reg);
        }
        catch (System.Exception e)
        {
            Debug.LogError("BX SensitiveWords error1 :" + e);
            Debug.LogError("BX SensitiveWords error2 :" + words);
        }
    }

    //检测敏感词
    public static bool CheckSensitiveWords(string name)
    {
        // With no words registered, every name passes.
        if (_sensitiveWords == null || _sensitiveWords.Count == 0) return false;
        for (int i = 0; i < _sensitiveWords.Count; i++)
        {
            Regex reg = _sensitiveWords[i];
            if (reg.IsMatch(name))
            {
                return true;
            }
        }
        return false;
    }


	/// <summary>
	/// The JSON is read into a BXNotifyDataBean and posted under its id, so observers registered
	/// for that id receive it; the user manager, for example, listens on "1001".
	/// </summary>
	void Unifiedcallback(string data){
	
		BXNotifyDataBean bean=JsonMapper.ToObject<BXNotifyDataBean>(data);
		MessageDispense(bean);
	}

	private void MessageDispense(BXNotifyDataBean bean)
	{
        JALSAVIOTools.PostNotification(bean.id, bean);
	}

}
