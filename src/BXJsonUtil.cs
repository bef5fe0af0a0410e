/*
 * Converts JSON to objects with LitJson, writes objects back to JSON files, and splits
 * '#'-separated JSON string values into int, float or string arrays or a Vector3. JsonToObjectList
 * and JsonToObject take their text from ReadJsonData, while JsonDataToObject parses a string it is
 * given. The array helpers share one pattern: they take the value's string form, return an empty
 * result (or Vector3.zero) when it is empty, split on '#', and parse each piece, with 0 in place
 * of a piece that does not parse.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class BXJsonUtil
{
    private static string ReadJsonData(string fileName)
    {
        TextAsset ta = null;
        if (!ta)
        {
            Debug.LogError("LoadTextAsset Error! fileName = Art/Data/package_data/" + fileName);
            return null;
        }

        return ta.ToString();
    }
    /// <summary>
    /// 把本地的(包体)json文件转换成List
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static List<T> JsonToObjectList<T>(string fileName)
    {
        string j = ReadJsonData(fileName);
        // The JSON text must have an array at its root; LitJson maps each element onto a T.
        List<T> list = JsonMapper.ToObject<List<T>>(j);
        return list;
    }

    /// <summary>
    /// 保存对象到指定路径的json文件中
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="data"></param>
    /// <param name="path"></param>
    public static void SaveObjToJson<T>(T data, string path)
    {
        if (System.IO.File.Exists(path))
        {
            // The old file is removed so that CreateText starts from an empty file.
            System.IO.File.Delete(path);
        }
        //文件流信息
        System.IO.FileInfo t = new System.IO.FileInfo(path);
        // CreateText needs the target folder to exist already, because this method does not create
        // it.
        System.IO.StreamWriter sw = t.CreateText();
        string j = JsonMapper.ToJson(data);
        // WriteLine adds a line terminator, so the file ends with a newline after the JSON.
        sw.WriteLine(j);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// 把本地json文件转换对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static T JsonToObject<T>(string fileName)
    {
        string j = ReadJsonData(fileName);
        // Unlike JsonToObjectList, the JSON root maps straight onto T.
        T obj = JsonMapper.ToObject<T>(j);
        return obj;
    }


	/// <summary>
	/// 把json字符串转换为对象
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="data"></param>
	/// <returns></returns>
	public static T JsonDataToObject<T>(string data)
	{
		T obj = JsonMapper.ToObject<T>(data);
		return obj;
	}

    /// <summary>
    /// 把json对象转换为int[]
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static int[] JsonGetIntArray(JsonData jsonData)
    {
        // A string value such as "3#7#12" becomes [3, 7, 12]; a piece that fails to parse becomes
        // 0, so "1##x" gives [1, 0, 0].
        string dataStr = jsonData.ToString();
        if (string.IsNullOrEmpty(dataStr))
        {
            return new int[0];
        }
        string[] strs = dataStr.Split('#');
        int[] result = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            int value = 0;
            int.TryParse(strs[i], out value); 
            result[i] = value;
        }
        return result;   
    }

    /// <summary>
    /// 把json对象转换为float[]
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static float[] JsonGetFloatArray(JsonData jsonData)
    {
        string dataStr = jsonData.ToString();
        if (string.IsNullOrEmpty(dataStr))
        {
            return new float[0];
        }
        string[] strs = dataStr.Split('#');
        float[] result = new float[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            float value = 0f;
            // The invariant culture with thousands allowed turns "1,000.5#2" into [1000.5, 2]
            // whatever the device's locale.
            float.TryParse(strs[i], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out value);
            result[i] = value;
        }
        return result;
    }

    /// <summary>
    /// 把json对象转换为string[]
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static string[] JsonGetStrArray(JsonData jsonData)
    {
        string dataStr = jsonData.ToString();
        if (string.IsNullOrEmpty(dataStr))
        {
            return new string[0];
        }
        string[] strs = dataStr.Split('#');
        string[] result = new string[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            // Empty pieces are kept as empty strings, so "a##b" gives three entries.
            result[i] = strs[i];
        }
        return result;
    }


    /// <summary>
    /// 从json对象转换为Vector3，json数据字段格式为“1#0#1”的字符串
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static Vector3 JsonGetVector3(JsonData jsonData)
    {
        string dataStr = jsonData.ToString();
        if (string.IsNullOrEmpty(dataStr))
        {
            return Vector3.zero;
        }
        string[] strs = dataStr.Split('#');
        float[] result = new float[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            float value = 0f;
            float.TryParse(strs[i], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out value);
            result[i] = value;
        }
        // At least three pieces are needed. "1#0#1" gives (1, 0, 1), pieces past the third are
        // ignored, and fewer than three make this indexing throw.
        return new Vector3(result[0], result[1], result[2]);
    }
}
