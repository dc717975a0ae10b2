/// <summary>
/// 玩家信息
/// </summary>
public class PlayerModel
{
    /// <summary>
    /// Currency and flag fields such as gold, silver, integral, balance and if_vip are strings that
    /// default to empty. playerSex, sort and roundTime are ints that start at 0.
    /// </summary>
    public string uid = "";
    public string userCode = "";
    public string gameUserName = "";
    public string token = "";
    public string playerName = "";
    public int playerSex;
    public string playerPhoto = "";
    public string gold = "";
    public string silver = "";
    public string integral = "";
    public string balance = "";
    public string if_vip = "";
    public string if_lottery = "";
    public string loginSp = "";
    public string team_code = "";
    public string bleAddress = "";
    public int sort;
    public int roundTime;
    public bool download;

    //结算
    public string zhaqing_GameOver = "";
    public string jieqing_GameOver = "";
    public string three_win_streak_GameOver = "";
    public string whether_online_status = "";
    public string champion_user = "";
    public string champion_jc_value = "";
    /// <summary>
    /// Like if_vip and if_lottery, this is a string rather than a bool.
    /// </summary>
    public string if_user_integral = "";
}
