/*
 * String helpers that build zero-padded time parts from seconds, grouped money text, '#'-separated
 * numeric and string arrays, a bold-tag prefix, a new GUID, and the first or last segment of a
 * '/'-separated path. The split helpers return an empty array for null or empty input and put 0 in
 * place of any piece that does not parse.
 */
using System;
using System.IO;
using System.Globalization;

/// <summary>
/// 字符串相关工具方法集成
/// </summary>
public class BXStringUtil
{
    /// <summary>
    /// 格式化时间 mm:ss:ms
    /// </summary>
    public static string FormatTimeByMMSSMS(float time, string format)
    {
        // Time 65.5 with format "{0}:{1}:{2}" gives m = 1, s = 5 and ms = 50, so the result is
        // "01:05:50". Padding only reaches two digits, so 100 minutes prints as "100".
        int m = (int)(time / 60);                        //分
        int s = (int)(time % 60);                        //秒
        int ms = (int)((time - (int)time) * 100);   //百分之一秒
        return string.Format(format, (m < 10 ? "0" + m : "" + m), (s < 10 ? "0" + s : "" + s), (ms < 10 ? "0" + ms : "" + ms));
    }
    public static string FormatTimeByMMSS(float time, string format)
    {
        int m = (int)(time / 60);                        //分
        int s = (int)(time % 60);                        //秒
        return string.Format(format, (m < 10 ? "0" + m : "" + m), (s < 10 ? "0" + s : "" + s));
    }

    /// <summary>
    /// 把时间转换为DD/HH/MM
    /// </summary>
    /// <param name="time"></param>
    public static void ForamtTimeByDDHHMM(long time, out string ddStr, out string hhStr, out string mmStr)
    {
        int TIME_PER_DD = 86400; // 一天
        // 90061 seconds give 1 day, 1 hour (3661 / 3600) and 1 minute (61 / 60), so each output is
        // "01". Leftover seconds are dropped.
        long day = time / TIME_PER_DD;
        long hour = (time % TIME_PER_DD) / 3600;
        long min = ((time % TIME_PER_DD) % 3600) / 60;
        ddStr = day < 10 ? "0" + day : "" + day;
        hhStr = hour < 10 ? "0" + hour : "" + hour;
        mmStr = min < 10 ? "0" + min : "" + min;
    }

    /// <summary>
    /// 把金钱从整数格式化为以，分割的整数
    /// </summary>
    /// <param name="money"></param>
    /// <returns></returns>
    public static string ForamtMoneyInt(float money)
    {
        // N0 rounds off the fraction and uses the current culture's group separator, so 1234567.8
        // shows as "1,234,568" under comma grouping.
        return string.Format("{0:N0}", money);
    }

    /// <summary>
    /// 把字符串分割为int
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int[] JsonGetIntArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new int[0];
        }
        string[] strs = str.Split('#');
        int[] result = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            int value = 0;
            // A failed parse leaves 0, so "3#a#5" gives [3, 0, 5].
            int.TryParse(strs[i], out value); 
            result[i] = value;
        }
        return result;
    }

    /// <summary>
    /// 把字符串分割为long
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static long[] JsonGetLongArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new long[0];
        }
        string[] strs = str.Split('#');
        long[] result = new long[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            long value = 0;
            long.TryParse(strs[i], out value);
            result[i] = value;
        }
        return result;
    }

    /// <summary>
    /// 把字符串分割为float
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float[] JsonGetFloatArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new float[0];
        }
        string[] strs = str.Split('#');
        float[] result = new float[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            // The Float style lacks AllowThousands, so "1,5" fails to parse and becomes 0f.
            float value = 0f;
            // Parses with the invariant culture, so the decimal separator is always a dot.
            float.TryParse(strs[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            result[i] = value;
        }
        return result;
    }

    /// <summary>
    /// 把字符串分割为string
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[] JsonGetStrArray(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new string[0];
        }
        // The split result is returned as it is, and empty pieces stay, so "a##b" has three
        // entries.
        string[] strs = str.Split('#');
        return strs;
    }

    /// <summary>
    /// 把字符串加粗
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string GetBoldStr(string str)
    {
        // Only the "[b]" prefix is checked and added, so calling this twice does not double it.
        if (!str.StartsWith("[b]"))
        {
            str = "[b]" + str;
        }
        return str;
    }

    /// <summary>
    /// 创建Guid
    /// </summary>
    /// <returns></returns>
    public static string CreateGUID()
    {
        // The default GUID text is 32 hex digits in hyphen-separated groups, 36 characters in all.
        string str = Guid.NewGuid().ToString();
        return str;
    }

    /// <summary>
    /// 通过文件路径获得包名
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetBundleNameByPath(string path)
    {
        string bundleName;
        string[] strs = path.Split('/');
        // A path without '/' is logged and gives null, while "ui/main/icon.png" gives "ui".
        if (strs.Length < 2)
        {
            UnityEngine.Debug.LogError("Path split error : " + path);
            return null;
        }
        bundleName = strs[0];
        return bundleName;
    }

    /// <summary>
    /// 通过文件路径获得文件名
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetFileNameByPath(string path)
    {
        string bundleName;
        string[] strs = path.Split('/');
        if (strs.Length < 2)
        {
            UnityEngine.Debug.LogError("Path split error : " + path);
            return null;
        }
        // Takes the last segment, so "ui/main/icon.png" gives "icon.png", and a trailing '/'
        // yields an empty string.
        bundleName = strs[strs.Length - 1];
        return bundleName;
    }
}
