/// <summary>
/// 配置
/// </summary>
public class Config
{
    //数据服务器(HTTPS :5025)
    public static string remoteHost = "localhost";
    //SmartFox zone
    public static string zoon = "Billiards";
    //球杆最大力度
    public static float cueMaxForce = 0.15f;
    //球的直径
    public static float ballDiameter = 0.0572f;
}
