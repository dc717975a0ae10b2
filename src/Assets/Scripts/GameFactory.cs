/*
 * Holds everything the scripts share: scene objects, player and room data, queued callbacks and
 * notices, and the state of the current game. GetInstance creates one GameFactory on its first
 * call and returns that same object afterwards, so what one script writes the others read.
 * InitGame.Awake fills the scene-object fields and ballDic, so code that reads them, such as
 * OnClick.Awake, depends on it having run.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 游戏数据：场景对象、玩家、房间和本局状态
/// </summary>
public class GameFactory
{
    /// <summary>
    /// Created lazily by GetInstance and never reset here, so its data outlives scene reloads.
    /// </summary>
    private static GameFactory instance;

    public static GameFactory GetInstance()
    {
        if (instance == null)
        {
            instance = new GameFactory();
        }
        return instance;
    }

    //场景对象
    public GameObject initGameObj;
    public GameObject homePageUI;
    public GameObject scrollView;
    public GameObject gameUI;
    public GameObject spectatorUI;
    public GameObject gameoverUI;
    public GameObject otherUI;
    public GameObject buyToApp;
    public GameObject noticeObj;
    public GameObject noviceCourse;
    public GameObject cueObj;
    public GameObject xuanDingObj;
    public GameObject blueTouthLEObj;
    public GameObject onClickObj;
    /// <summary>
    /// Keys 0 to 15 map to Ball_0 to Ball_15; key 0 is the cue ball that OnClick aims from and
    /// strikes.
    /// </summary>
    public Dictionary<int, GameObject> ballDic = new Dictionary<int, GameObject>();
    public Dictionary<int, GameObject> ballDicRemove = new Dictionary<int, GameObject>();
    public List<GameObject> ballShadowList = new List<GameObject>();
    public List<GameObject> roomObjList = new List<GameObject>();
    /// <summary>
    /// These are the Euler angles reStart gives the cue ball; they stay zero unless other code sets
    /// them.
    /// </summary>
    public Vector3 cueBallStartRota = Vector3.zero;

    //玩家和房间
    public PlayerModel playerModel = new PlayerModel();
    /// <summary>
    /// The opponent, filled by joinMemoryRoom and reconnectOtherInfo.
    /// </summary>
    public PlayerModel playerModelAnother = new PlayerModel();
    public PlayerModel playerModelInfo = new PlayerModel();
    /// <summary>
    /// The two players being watched, filled from a two-item array by playerUserAttribute.
    /// </summary>
    public PlayerModel spectatorPlayerModel = new PlayerModel();
    public PlayerModel spectatorPlayerModelAnother = new PlayerModel();
    public bool initPlayerModel;
    public RoomModel roomModel = new RoomModel();
    public GamePlayModel gamePlayModel = new GamePlayModel();
    /// <summary>
    /// Holds one entry per object-valued key of the config message; coinValue reads the entry under
    /// "1".
    /// </summary>
    public Dictionary<string, GameTypeModel> gameTypeModelDic = new Dictionary<string, GameTypeModel>();
    public List<RoomModel> roomList = new List<RoomModel>();
    public List<RoomModel> allRoomList = new List<RoomModel>();
    public List<RoomModel> goldRoomList = new List<RoomModel>();
    public List<RoomModel> hongBaoRoomList = new List<RoomModel>();
    public List<RankModel> rankingList = new List<RankModel>();
    public SpectatorsModel mySpectatorsModel = new SpectatorsModel();
    public List<SpectatorsModel> spectatorsList = new List<SpectatorsModel>();
    public JsonData historyInfo;
    public JsonData battleInfo;
    public JsonData lastHistory;
    public JsonData followList;

    //回调、提示
    public List<List<string>> smartFoxCallBackQueue = new List<List<string>>();
    public List<string> toastString = new List<string>();
    /// <summary>
    /// InitGame.Update shows these one at a time as the notice becomes free.
    /// </summary>
    public List<string> worldNoticeList = new List<string>();
    public string OnGUI = "";

    //本局状态
    public PlayerType playerType = PlayerType.Free;
    /// <summary>
    /// Goes from ChooseBall to StrikeBall when a ball is picked, and back on strike or reStart.
    /// </summary>
    public PlayMode playMode = PlayMode.ChooseBall;
    public Change change = Change.LineFreeBall;
    /// <summary>
    /// The number of the aimed-at ball; it is -1 until one is picked and again after reStart.
    /// </summary>
    public int selectBallNum = -1;
    public bool isReadHit;
    public bool isMoveClub;
    public bool isNovice;
    public bool activity_hb;
    public bool expressionBool;
    public bool gameTest;
    public string filename = "";
    public Texture2D screenshotTexture;

    //手机球杆
    public int useCue;
    public int clubType;
    /// <summary>
    /// Seconds spent aiming; reset when a ball is picked and grown each frame while the cue shows.
    /// </summary>
    public float beforeHitTime;
    /// <summary>
    /// Degrees added to the aiming yaw: 10 turns a 45° aim into 55°.
    /// </summary>
    public float phoneAngle;
    public float strikeTemp_0 = 2.5f;
    public float strikeValue_0 = 2f;
    public float strikeTemp_1 = 3.5f;
    public float strikeValue_1 = 3f;
}
