/*
 * Maps server error codes to display strings from ErrorString, filling the table lazily on the
 * first lookup. Only -1 is registered; any other code returns string.Empty.
 */
using System.Collections.Generic;

// HTTP请求的错误码，现在存储，是和数据库的错误码定义有关系
//-----------------------------------------------------------------------------
public class ErrorCode
{
    // 错误码列表
    private static Dictionary<int, string> dic;

    public static void Init()
    {
        // 初始化错误码字典表
        dic = new Dictionary<int, string>();
        dic.Add(-1, ErrorString.SERVER_ERROR);
    }
    public static string ErrorInfo(int code)
    {
        if (dic == null)
        {
            Init();
        }
        if (dic.ContainsKey(code))
        {
            return dic[code];
        }
        else
        {
            return string.Empty;
        }
    }
}
