/*
 * Wires up the main scene and runs its per-frame housekeeping. Awake stores the scene's objects in
 * GameFactory, where the other scripts look them up, and records where each ball starts. Update
 * then drains the queued callbacks, shows the next world notice, reloads scene 0 when asked, and
 * holds the cue at the received rotation during the opponent's turn. The public methods are
 * helpers, some called through initGameObj: toasts, the wait and cannot-connect notices, putting
 * the balls back, and loading a player's head picture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 主场景的开始：连接场景对象，执行排队的回调，提示
/// </summary>
public class InitGame : MonoBehaviour
{
    public static InitGame instance;
    //对方球杆的方向
    public Quaternion clubRota = Quaternion.identity;
    public BallTableDirection tableDir;
    /// <summary>
    /// Maps each ball number to its position at Awake; reStart moves the balls back to these.
    /// </summary>
    private Dictionary<int, Vector3> ballStartPosition = new Dictionary<int, Vector3>();
    private GameObject toast;
    private GameObject worldNotice;
    private GameObject worldNoticeLabel;

    void Awake()
    {
        instance = this;
        GameFactory.GetInstance().initGameObj = gameObject;
        GameFactory.GetInstance().homePageUI = GameObject.Find("HomePageUI");
        GameFactory.GetInstance().scrollView = GameObject.Find("ScrollView");
        GameFactory.GetInstance().gameUI = GameObject.Find("GameUI");
        GameFactory.GetInstance().spectatorUI = GameObject.Find("SpectatorUI");
        GameFactory.GetInstance().gameoverUI = GameObject.Find("GameoverUI");
        GameFactory.GetInstance().otherUI = GameObject.Find("OtherUI");
        GameFactory.GetInstance().buyToApp = GameObject.Find("BuyToApp");
        GameFactory.GetInstance().noticeObj = GameObject.Find("Notice");
        GameFactory.GetInstance().noviceCourse = GameObject.Find("NoviceCourse");
        GameFactory.GetInstance().cueObj = GameObject.Find("Cue");
        GameFactory.GetInstance().xuanDingObj = GameObject.Find("XuanDing");
        GameFactory.GetInstance().blueTouthLEObj = GameObject.Find("BluetoothLE");
        GameFactory.GetInstance().onClickObj = GameObject.Find("OnClick");
        for (int i = 0; i < 16; i++)
        {
            // The balls are Ball_0 to Ball_15 under Table; if one is missing, reading its position
            // throws and Awake stops there.
            GameFactory.GetInstance().ballDic[i] = GameObject.Find("Table/Ball_" + i);
            ballStartPosition[i] = GameFactory.GetInstance().ballDic[i].transform.position;
        }
        toast = GameObject.Find("Toast");
        worldNotice = GameObject.Find("WorldNotice");
        worldNoticeLabel = worldNotice.transform.FindChild("Label").gameObject;
        GameFactory.GetInstance().initPlayerModel = false;
    }

    void Update()
    {
        //排队的回调
        while (GameFactory.GetInstance().smartFoxCallBackQueue.Count > 0)
        {
            List<string> callBack = GameFactory.GetInstance().smartFoxCallBackQueue[0];
            // Each entry is removed before dispatch, so entries a handler adds also run this
            // frame, and a handler that throws does not leave its entry to run again.
            GameFactory.GetInstance().smartFoxCallBackQueue.RemoveAt(0);
            // Names other than these two are dropped without running.
            switch (callBack[0])
            {
                case "smartCallbackJoinMemoryRoom":
                    SmartFoxCallBackExecutable.smartCallbackJoinMemoryRoom(callBack[1]);
                    break;
                case "smartCallbackJoinGame":
                    SmartFoxCallBackExecutable.smartCallbackJoinGame(callBack[1]);
                    break;
            }
        }

        //世界公告
        if (GameFactory.GetInstance().worldNoticeList.Count > 0 && !(worldNotice.activeSelf && worldNoticeLabel.activeSelf))
        {
            worldNoticeLabel.GetComponent<UILabel>().text = GameFactory.GetInstance().worldNoticeList[0];
            GameFactory.GetInstance().worldNoticeList.RemoveAt(0);
            worldNotice.SetActive(true);
            worldNoticeLabel.SetActive(true);
        }

        //换了账号，重新加载
        if (GameFactory.GetInstance().gamePlayModel.reLoading)
        {
            // The flag is cleared before the load so the reload happens once.
            GameFactory.GetInstance().gamePlayModel.reLoading = false;
            SceneManager.LoadScene(0);
        }

        //对方的球杆
        if (GameFactory.GetInstance().playerType == PlayerType.Match && GameFactory.GetInstance().cueObj.activeSelf)
        {
            // The rotation is overwritten every frame while the cue shows in Match, so clubRota
            // alone sets the cue's turn then; OnClick skips aim in that case.
            GameFactory.GetInstance().cueObj.transform.rotation = clubRota;
        }
    }

    public void showToast(string text)
    {
        // The text is queued and the Toast object switched on; several calls in a row queue
        // several texts.
        GameFactory.GetInstance().toastString.Add(text);
        toast.SetActive(true);
    }

    public void showWaitSmartCallBack()
    {
        GameFactory.GetInstance().noticeObj.transform.FindChild("WaitSmartCallBack").gameObject.SetActive(true);
    }

    public void hideWaitSmartCallBack()
    {
        GameFactory.GetInstance().noticeObj.transform.FindChild("WaitSmartCallBack").gameObject.SetActive(false);
    }

    public void cannotConnect()
    {
        GameFactory.GetInstance().noticeObj.transform.FindChild("CannotConnect").gameObject.SetActive(true);
        if (GameFactory.GetInstance().gameUI.activeSelf)
        {
            //游戏中断线，重连后回到房间
            GameFactory.GetInstance().gamePlayModel.joinReconnectRoomBool = true;
        }
    }

    /// <summary>
    /// 重新摆球
    /// </summary>
    public void reStart()
    {
        // Every ball in ballDic is reactivated and moved back, including any hidden during play.
        foreach (KeyValuePair<int, GameObject> ball in GameFactory.GetInstance().ballDic)
        {
            ball.Value.SetActive(true);
            ball.Value.transform.position = ballStartPosition[ball.Key];
        }
        // Only the cue ball's rotation is reset.
        GameFactory.GetInstance().ballDic[0].transform.eulerAngles = GameFactory.GetInstance().cueBallStartRota;
        // Back to picking a ball, with none selected.
        GameFactory.GetInstance().selectBallNum = -1;
        GameFactory.GetInstance().playMode = PlayMode.ChooseBall;
    }

    /// <summary>
    /// 头像：先按性别，再下载
    /// </summary>
    public void loadHead(PlayerModel model, Transform head)
    {
        // 0 gives the woman picture and 1 the man picture; any other value keeps the current
        // texture.
        if (model.playerSex == 0)
        {
            head.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Textures/woman");
        }
        else if (model.playerSex == 1)
        {
            head.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Textures/man");
        }
        // The download is requested either way: an empty photo url leaves the default picture, and
        // a loaded image replaces it when it arrives.
        AsyncImageDownload.Instance.SetAsyncImage(model.playerPhoto, head.GetComponent<UITexture>());
    }
}
