/// <summary>
/// 本局游戏状态
/// </summary>
public class GamePlayModel
{
    //网络
    public bool connectionNetWork;
    public bool loginNetWork;
    public bool callbackLoginBool;
    public bool loginOneMsg;
    public bool reLoading;
    public bool joinReconnectRoomBool;

    //大厅
    public GameNeedCoin gameNeedCoin;
    public UseCoinButton useCoinButton;
    public MatchType matchType;
    public PageMode playerInfo_before;
    public bool homePageRoomList;
    public bool matchOtherMessage;
    public bool rankBool;
    /// <summary>
    /// Starts at 30, and gamePlayModel does not reset it, so it keeps its last value across rounds.
    /// </summary>
    public int roundTime = 30;

    //本局
    public string gameMode = "";
    public string changeUserCode = "";
    public int my_win;
    public int other_win;
    public decimal random_hb;
    public string winnerUsercode = "";
    public int againGame;
    public bool againResultBool;
    public bool roomStatusBool;
    public bool createRoomBool;
    /// <summary>
    /// The only flag that starts true; gamePlayModel leaves it alone.
    /// </summary>
    public bool jiasaiBool = true;
    public bool followSuccess;
    public bool returnMode;
    public string create_room_uname = "";
    public string create_expend_type = "";
    public string join_expend_type = "";

    /// <summary>
    /// 初始化一局的数据
    /// </summary>
    public void gamePlayModel()
    {
        // Resets just these seven fields to empty or zero. The lobby and network flags, the other
        // round flags and the create/join fields keep their values.
        gameMode = "";
        changeUserCode = "";
        my_win = 0;
        other_win = 0;
        random_hb = 0;
        winnerUsercode = "";
        againGame = 0;
    }
}
