/// <summary>
/// 网络上传用的数据
/// </summary>
public class MD_Net
{
    public static string MusicTypeID;
    // 0 女，1 男
    public static int Gender;
    public static int GameTotalSteps;
    // 秒
    public static int Duration;
    public static float BurnCalories;
}
