/*
 * Hashes the UTF-8 bytes of a string with MD5 into 32 hex characters, upper- or lowercase as
 * requested, and returns "0" if anything throws.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class BXMD5Util
{
    public static string GetMD5(string source, bool isToUpper = true)
    {
        string md5Str = string.Empty;

        try
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(source));

            // BitConverter produces the "AB-CD-..." form, so the dashes are stripped.
            md5Str = BitConverter.ToString(result).Replace("-", string.Empty);

            if (isToUpper)
            {
                return md5Str.ToUpper();
            }
            return md5Str.ToLower();
        }
        catch (Exception)
        {
            return "0";
        }

    }
}
