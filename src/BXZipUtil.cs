/*
 * GZip-compresses and decompresses byte arrays in memory with SharpZipLib; Decode reverses Encode.
 */
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;

/// <summary>
/// 压缩解压缩工具方法集成
/// </summary>
public class BXZipUtil
{
    /// <summary>
    /// 压缩
    /// </summary>
    /// <returns></returns>
    public static byte[] Encode(byte[] datas)
    {
        MemoryStream memoryStream = new MemoryStream();
        GZipOutputStream outStream = new GZipOutputStream(memoryStream);
        outStream.Write(datas, 0, datas.Length);
        // Closing writes the final block and trailer before the bytes are taken, and ToArray still
        // works on the closed MemoryStream.
        outStream.Close();

        return memoryStream.ToArray();
    }
    /// <summary>
    /// 解压缩
    /// </summary>
    /// <returns></returns>
    public static byte[] Decode(byte[] datas)
    {
        GZipInputStream getStream = new GZipInputStream(new MemoryStream(datas));
        MemoryStream outStream = new MemoryStream();

        int size = 0;
        byte[] writeData = new byte[4096];
        // Copies the inflated data in 4096-byte chunks until Read returns 0 at the end of the
        // stream.
        while ((size = getStream.Read(writeData, 0, writeData.Length)) != 0)
        {
            outStream.Write(writeData, 0, size);
        }

        return outStream.ToArray();
    }
}
