/*
 * Returns the MD5 digest of a string as 32 uppercase hexadecimal characters.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5加密
/// 请求或接收传递消息的验签处理
/// </summary>
public class MD5Tool : MonoBehaviour
{
    public static string GenerateMD5(string input)
    {
        MD5 md5 = MD5.Create();
        // ASCII encoding turns every non-ASCII character into '?', so such inputs hash as if they
        // held question marks.
        byte[] inputBytes = Encoding.ASCII.GetBytes(input);
        byte[] hash = md5.ComputeHash(inputBytes);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // X2 writes each byte as two uppercase hex digits, for example 10 becomes "0A".
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString();
    }
}
