/// <summary>
/// 界面文字
/// </summary>
public class StringConfig
{
    /// <summary>
    /// The fields are static and not readonly, so any script can overwrite a message at run time,
    /// and every reader then sees the new text.
    /// </summary>
    public static string inputRoomName = "请输入好友房间号";
    public static string joinPrivateRoomFail = "加入房间失败，请输入正确的房间号";
    public static string gold = "金币";
    public static string firstStrike = "您是先手，请开球";
    public static string secondStrike = "对方先手开球";
    public static string JoinCreateRoomMyStart = "对手已加入，您先开球";
    public static string JoinCreateRoomOtherStart = "您已加入，对方先开球";
    /// <summary>
    /// Ends in a colon, ready to have a room number appended.
    /// </summary>
    public static string roomName = "房间号:";
    public static string noRoom = "暂无等待中的房间";
    public static string my_refuse = "您已拒绝对方的邀请";
    public static string other_refuse = "对方拒绝了您的邀请";
    public static string player_to_spectator_error = "观战失败，比赛已结束";
    public static string zhaqing = "炸清！";
    public static string jieqing = "接清！";
}
