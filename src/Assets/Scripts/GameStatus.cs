/*
 * Reports whether any network is reachable, and the sound setting, which is 1 unless saved
 * otherwise.
 */
using UnityEngine;

/// <summary>
/// 网络和设置状态
/// </summary>
public class GameStatus
{
    public static bool NetWorkStatus()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static int getSound()
    {
        return PlayerPrefs.GetInt("sound", 1);
    }
}
