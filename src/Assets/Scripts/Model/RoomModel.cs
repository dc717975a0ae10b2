/// <summary>
/// 房间信息
/// </summary>
public class RoomModel
{
    public string roomNumber = "";
    public string roomName = "";
    public MatchType roomType;
    /// <summary>
    /// Starts as a fresh PlayerModel of its own rather than null.
    /// </summary>
    public PlayerModel createPlayer = new PlayerModel();
}
