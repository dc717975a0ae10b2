/// <summary>
/// 观战房间
/// </summary>
public class SpectatorsModel
{
    public string roomNum = "";
}
