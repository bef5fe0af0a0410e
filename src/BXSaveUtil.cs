using System;
using System.IO;
using UnityEngine;
using LitJson;
using System.Security.Cryptography;

public class BXSaveUtil
{
    private static string SANDBOX_STREAMING_PATH_ROOT
    {
        get
        {
#if UNITY_ANDROID
            //android要加一个安卓权限，否则是只读的
            string s = "file:///";
#elif UNITY_IPHONE
            //ios cood是遵循Unix标准的，所以要先进入根目录
            string s = "file://";
#else
            string s = "file:///";
#endif
            return s;
        }
    }

    /// <summary>
    /// 获取存储文件路径
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="suffix"></param>
    /// <returns></returns>
    public static string getSandboxFilePath(string fileName, string suffix)
    {
        string p = PACKAGE_RESOURCE_SOURCE_PATH + fileName + suffix;
        return p;
    }

    /// <summary>
    /// 读取
    /// key 为空是不存档 使用默认值
    /// </summary>
    public static T Load<T>(string key)
    {
        string path = getSandboxFilePath(key, ".rms");
        string data = LoadTextFile(path);

        if (data.Equals(string.Empty))
        {
            return default(T);
        }

        try
        {
#if UNITY_EDITOR
            UnityEngine.Debug.Log("BXSaveUtil.Load:key=" + key);
#endif
            T obj = JsonMapper.ToObject<T>(data);
            return obj;
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
        return default(T);
    }

    /// <summary>
    /// 存储
    /// key 为空是不存档
    /// save to local sandbox file system
    /// </summary>
    public static void Save<T>(string key, T obj)
    {
        try
        {
            string data = JsonMapper.ToJson(obj);

            string packagePath = PACKAGE_RESOURCE_SOURCE_PATH;
            bool isExists = Directory.Exists(packagePath);
            if (!isExists)
            {
                Directory.CreateDirectory(packagePath);
                Debug.Log("create directory : " + packagePath);
            }
            string path = getSandboxFilePath(key, ".rms");
            CreateTextFile(path, data);
        }
        catch (Exception e)
        {
            Debug.LogError("ALDERO:" + e.Message);
        }
    }

    /// <summary>
    /// 把strFileData给写到fileName路径里面去
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="strFileData"></param>
    public static void CreateTextFile(string fileName, string strFileData)
    {
        StreamWriter sw;
        string contents = strFileData;
        sw = File.CreateText(fileName);
        sw.Write(contents);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// 读取指定路径的文本文件数据
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string LoadTextFile(string fileName)
    {
        StreamReader sr;
        string info = string.Empty;
        try
        {
            sr = File.OpenText(fileName);
            info = sr.ReadToEnd();
            sr.Close();
        }
        catch (Exception)
        {
            Debug.Log("Not Found");
            return info;
        }
        return info;
    }

    public static string PACKAGE_RESOURCE_SOURCE_PATH = Application.persistentDataPath + "/rms/";
}
