// 错误返回存放的地方
//-----------------------------------------------------------------------------
public class ErrorString
{
    // 请求报错
    public const string SERVER_ERROR = "服务器错误";

    // 登录请求“账号禁用”
    public const string ACCOUNT_DISABLE = "账号禁用";

    // 输入为空
    public const string INPUT_NULL = "输入为空";
}
