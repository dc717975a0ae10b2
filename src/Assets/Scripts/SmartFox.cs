/*
 * Sends SmartFox requests to Java. Each public static method passes its own name and its
 * arguments, in order, to call. call fetches UnityPlayer's currentActivity and invokes the
 * activity method with that name. No state is kept between calls: each call looks up the class and
 * the activity again and releases both handles when it finishes. Nothing is returned to C#, so
 * these methods give no reply or result.
 */
using UnityEngine;

/// <summary>
/// SmartFox 客户端在原生层，这里调用 activity 的同名方法
/// </summary>
public class SmartFox
{
    private static void call(string method, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // args is passed on as the params array itself, so its elements become separate Java
            // arguments. For example, smartJoinRoom("r1") ends as activity.smartJoinRoom("r1")
            // with one String. The non-generic Call looks for a void Java method, so the name, the
            // argument count and the types (String, or int for IosOpenKey) must match the
            // activity's method.
            jo.Call(method, args);
        }
    }

    public static void smartLogin(string userName, string password, string zone, string token) { call("smartLogin", userName, password, zone, token); }
    public static void addUserVariable(string key, string value) { call("addUserVariable", key, value); }
    public static void smartExtension(string cmd, string key, string value) { call("smartExtension", cmd, key, value); }
    public static void smartJoinReconnectRoom(string roomName) { call("smartJoinReconnectRoom", roomName); }
    public static void smartJoinRoom(string roomName) { call("smartJoinRoom", roomName); }
    public static void smartUserRoomName(string uid) { call("smartUserRoomName", uid); }
    public static void smartServer(string cmd, string roomName, string key, string value) { call("smartServer", cmd, roomName, key, value); }
    public static void smartRoomAttribute(string roomName, string type) { call("smartRoomAttribute", roomName, type); }
    public static void smartMatchActivity(string cmd, string teamCode) { call("smartMatchActivity", cmd, teamCode); }
    public static void smartJoinOrDelMemoryRoom(string cmd, string roomName, string roomType, string expendType) { call("smartJoinOrDelMemoryRoom", cmd, roomName, roomType, expendType); }
    public static void smartJoinPrivateRoom(string roomNumber) { call("smartJoinPrivateRoom", roomNumber); }
    public static void smartFollow(string uid, string type) { call("smartFollow", uid, type); }
    public static void smartSendExpression(string cmd, string expressionName, string uid) { call("smartSendExpression", cmd, expressionName, uid); }
    public static void smartPlayerUserAttribute(string roomName) { call("smartPlayerUserAttribute", roomName); }
    public static void smartPlayerToSpectator(string roomName) { call("smartPlayerToSpectator", roomName); }
    public static void smartUserAttribute(string roomName, string userName) { call("smartUserAttribute", roomName, userName); }
    public static void IosOpenKey(int keyboardType, int length) { call("IosOpenKey", keyboardType, length); }
}
