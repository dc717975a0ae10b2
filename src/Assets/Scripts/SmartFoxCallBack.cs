/*
 * Handles result strings coming back from the SmartFox networking layer and turns them into state
 * changes, follow-up requests and UI updates. Most methods first hide the wait indicator through
 * InitGame.hideWaitSmartCallBack, then either set flags on the models held by the GameFactory
 * singleton, send further SmartFox requests, switch UI objects, or pass the raw string to a
 * JsonParse routine. Login is a chain: a successful connection calls smartLogin, a successful
 * login joins "lobby" and asks for configuration, guidance, currency and lobby data, and joining
 * the lobby asks for the user's room name. Two callbacks do no work at once but append [method
 * name, message] pairs to GameFactory.smartFoxCallBackQueue, and the static methods of
 * SmartFoxCallBackExecutable hold the deferred work. Many messages pack fields with '@' or use
 * "1", "0" or "true" as flags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// Public methods take one string and are grouped by server event; several send requests whose
/// replies come back through other methods of this class, so changing one handler can change the
/// chain that follows it.
/// </summary>
public class SmartFoxCallBack : MonoBehaviour
{
    //reconnection
    public void smartCallbackConnection(string boolString)
    {
        // The indicator is hidden before branching, so it clears on both success and failure.
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // Only the exact text "true" counts as success; "True" or any other text takes the failure
        // branch.
        if (boolString.Equals("true"))
        {
            // Logs in with the stored user name, an empty password, Config.zoon and the stored
            // token; the outcome arrives in smartCallbackLogin.
            SmartFox.smartLogin(GameFactory.GetInstance().playerModel.gameUserName, "", Config.zoon, GameFactory.GetInstance().playerModel.token);
            // connectionNetWork tracks the transport only; loginNetWork, which gates most requests
            // in this class, is set by the login and reconnection handlers.
            GameFactory.GetInstance().gamePlayModel.connectionNetWork = true;
        }
        else
        {
            GameFactory.GetInstance().gamePlayModel.connectionNetWork = false;
        }
    }

    public void smartCallbackReconnection(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();

		// RETRY and LOST both clear loginNetWork, so request paths that check it fall through to
		// cannotConnect until RESUME arrives; any other message leaves the flag unchanged.
		switch (message)
		{
		case "CONNECTION_RETRY":
            GameFactory.GetInstance().gamePlayModel.loginNetWork = false;
			break;

		case "CONNECTION_RESUME":
            GameFactory.GetInstance().gamePlayModel.loginNetWork = true;
			break;

		case "CONNECTION_LOST":
            GameFactory.GetInstance().gamePlayModel.loginNetWork = false;
			break;
		}
    }

    //login
    public void smartCallbackLogin(string boolString)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        if (boolString.Equals("true"))
        {
            // callbackLoginBool is set to true on both outcomes, so it records only that a login
            // reply arrived; loginNetWork carries whether it succeeded.
            GameFactory.GetInstance().gamePlayModel.callbackLoginBool = true;
            GameFactory.GetInstance().gamePlayModel.loginNetWork = true;
            // The token is stored as a user variable before the lobby join and the extension
            // requests below are sent.
            SmartFox.addUserVariable("token", GameFactory.GetInstance().playerModel.token);
            // Joining "lobby" is answered through smartCallbackRoomJoin, whose lobby branch asks
            // for the user's room name.
            SmartFox.smartJoinReconnectRoom("lobby");
            SmartFox.smartExtension("get_configuration_value", "", "");
            // onResume sends the same get_gold_and_yb_Info request with ResumeMode, so
            // gameNeedCoin marks which path issued it.
            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.LoginMode;
            GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.Login_Button;

            SmartFox.smartExtension("getting_started_guidance", "type", "select");

            SmartFox.smartExtension("get_gold_and_yb_Info", "", "");
            // Lobby type "3" is the same value that SmartFoxCallBackReceiveAndRefuse maps to
            // showAllRoom.
            SmartFox.smartExtension("lobby_events", "lobby_type", "3");
        }
        else
        {
            GameFactory.GetInstance().gamePlayModel.callbackLoginBool = true;
            GameFactory.GetInstance().gamePlayModel.loginNetWork = false;
        }
    }

    //room join
    public void smartCallbackRoomJoin(string roomName)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // An empty room name is ignored entirely; no request is sent and roomNumber is kept.
        if (!roomName.Equals(""))
        {
            // Room names are matched against the MatchType enum member names, so renaming those
            // enum members changes which branch runs.
            if (roomName.Equals(MatchType.integral_room.ToString()) || roomName.Equals(MatchType.hb_room.ToString()))
            {

                // The joined room's name doubles as the gameType of the match request, and
                // roomNumber is stored for later use.
                SmartFox.smartExtension("match", "gameType", roomName);
                GameFactory.GetInstance().roomModel.roomNumber = roomName;
            }
            else if (roomName.Equals(MatchType.activity_room.ToString()))
            {
                SmartFox.smartMatchActivity("team_math", GameFactory.GetInstance().playerModel.team_code);
                GameFactory.GetInstance().roomModel.roomNumber = roomName;
            }
            else if (roomName.Equals("lobby"))
            {
                // The lobby branch leaves roomNumber unchanged and only requests the room name
                // tied to the player's uid.
                SmartFox.smartUserRoomName(GameFactory.GetInstance().playerModel.uid);
            }
            else if (GameFactory.GetInstance().gamePlayModel.joinReconnectRoomBool)
            {
                GameFactory.GetInstance().roomModel.roomNumber = roomName;
                // Asks for the player's stored data in the rejoined room, then for its
                // reconnectInfo attribute, which comes back through smartCallbackRoomAttribute.
                SmartFox.smartServer("get_db_user_Info", GameFactory.GetInstance().roomModel.roomNumber, "userName", GameFactory.GetInstance().playerModel.uid);
                SmartFox.smartRoomAttribute(roomName, SmartFoxType.reconnectInfo.ToString());
            }
        }
    }

    //room user
    public bool smartCallbackUserRoom(string boolString)
    {
        // Returns true only for the exact text "true"; every other value returns false.
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        if (boolString.Equals("true"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //public message
    public string smartCallbackPublicMessage(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        return message;
    }

    //match
    public bool smartCallbackMatchResponse(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.matchRequest(message);
        // The parse result is not used; the method returns false for every message.
        return false;
    }
    //countTime
    public void smartCallbackCountTimeResponse(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.countTimeJson(message);
    }
    //Script
    public string smartCallbackExtensionResponse(string json)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        return json;
    }

    //room add record
    public void smartCallbackRoomAdd(string boolString)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
    }

    //room attribute
    public void smartCallbackRoomAttribute(string attribute)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.roomAttribute(attribute);
    }

    //user attribute
    public void smartCallbackUserAttribute(string attribute)
    {
        // OnGUI is a text buffer that the log method also appends to, so each attribute message
        // adds another "attribute=" entry.
        GameFactory.GetInstance().OnGUI = GameFactory.GetInstance().OnGUI + "attribute=" + attribute;
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // initPlayerModel separates the first attribute message, which fully fills playerModel and
        // makes the native call, from later ones, which only update it.
        if (!GameFactory.GetInstance().initPlayerModel)
        {
            JsonParse.userAttribute(GameFactory.GetInstance().playerModel, attribute);
            {
                // Builds {"pid":"20051","userCode":N}, where pid is written as a string and
                // userCode as a number; for example userCode "123" becomes 123. long.Parse throws
                // if userCode is not an integer.
                StringBuilder jsonstr = new StringBuilder();
               JsonWriter j = new JsonWriter(jsonstr);
                j.WriteObjectStart();
                    j.WritePropertyName("pid");
                    j.Write("20051");
                    j.WritePropertyName("userCode");
                    j.Write(long.Parse(GameFactory.GetInstance().playerModel.userCode));
                j.WriteObjectEnd();

                string json = jsonstr.ToString();

                // Uses Unity's Android bridge to call "encryption" on the current Android activity
                // with two string arguments.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("encryption", new object[] { "DownloadMac", json });
            }
            // Both flags are set only after the parse and the native call return, so if either
            // throws the next attribute message takes this first-time path again.
            GameFactory.GetInstance().initPlayerModel = true;
            GameFactory.GetInstance().gamePlayModel.loginOneMsg = true;
        }
        else
        {
            JsonParse.userAttributeUpdate(GameFactory.GetInstance().playerModel, attribute);
        }
    }

    //other user attribute
    public void smartCallbackOtherUserAttribute(string attribute)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // The opponent's attributes go into playerModelAnother, and matchOtherMessage marks that
        // they have arrived.
        JsonParse.userAttribute(GameFactory.GetInstance().playerModelAnother, attribute);
        GameFactory.GetInstance().gamePlayModel.matchOtherMessage = true;
    }

    //player user attribute
    public void smartCallbackPlayerUserAttribute(string attribute)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.playerUserAttribute(attribute);
    }

    /// <summary>
    /// Accepts the update-room-time callback but does nothing with it, not even hiding the wait
    /// indicator.
    /// </summary>
    public void smartCallbackUpdateRoomTime(string time)
    {
    }

    //data
    public void smartCallbackServer(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.serverMessage(message);
    }

    public void smartCallbackSpectatorServer(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.spectatorServerMessage(message);
    }

    public void smartCallbackMode(string mode)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.returnMode(mode);
    }

    public void smartCallbackRoundOver(string roundOver)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.returnRoundOver(roundOver);
    }

    public void smartCallbackGameOver(string gameOver)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.returnGameOver(gameOver);
    }

    public void smartCallbackSpectatorGameOver(string gameOver)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.returnSpectatorGameOver(gameOver);
    }

    public void smartCallbackCreateRoom(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.createRoom(message);
    }

    //create memory room
    public void smartCallbackCreateMemoryRoom(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.createMemoryRoom(message);
    }

    public void smartCallbackJoinPrivateRoom(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.joinPrivateRoom(message);
    }

    public void smartCallbackChangeStrikeUser(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.changeStrikeUser(message);
    }

    public void smartCallbackReconnectOtherInfo(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.reconnectOtherInfo(message);
    }

    public void smartCallbackAgainGame(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.againGame(message);
    }

    public void smartCallbackHistoryInfo(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.historyInfo(message);
    }

    public void smartCallbackBattleinfo(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.battleinfo(message);
    }

    public void smartCallbackFollow(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.follow(message);
    }

    public void smartCallbackConfigValue(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.configValue(message);
    }

    public void smartCallbackCoinValue(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.coinValue(message);
    }

    public void smartCallbackValidation_token(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.validation_token(message);
    }
    public void smartCallbackFollowList(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.followList(message);
    }
    //判断断线后是否连接到了房间
    public void smartCallbackHasRoomName(string roomName)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // Only an empty room name sends reconnect_on_loss; a non-empty name sends nothing.
        if (roomName.Equals(string.Empty))
        {
            //如果没连接到，则直接play_game，如果连接上了则无需发消息给服务端
            SmartFox.smartExtension("reconnect_on_loss", "", "");
        }
    }

    //最近战绩
    public void smartCallbackLastHistory(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.lastHistory(message);
    }

    //房间列表
    public void smartCallbackRoomList(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.roomList(message);
    }

    //加入邀请赛包间
    public void smartCallbackJoinMemoryRoom(string message)
    {
        // Defers the work: the first list element names the SmartFoxCallBackExecutable method to
        // run and the second is its message. The wait indicator is not hidden here but in that
        // static method.
        List<string> tempList = new List<string>();
        tempList.Add("smartCallbackJoinMemoryRoom");
        tempList.Add(message);
        GameFactory.GetInstance().smartFoxCallBackQueue.Add(tempList);
    }

    //删除邀请赛包间
    public void smartCallbackDelMemoryRoom(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.delMemoryRoom(message);
    }

    //判断用户有没有邀请赛的信息
    public void smartCallbackHasMemoryRoom(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // An empty message removes the memory room from the room list; otherwise the message is
        // parsed.
        if (message.Equals(string.Empty))
        {
            GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>().delMemory();
        }
        else
        {
            JsonParse.hasMemoryRoom(message);
        }
    }

    //创建邀请赛房间-休闲
    public void smartCallbackJoinGame(string message)
    {
        List<string> tempList = new List<string>();
        tempList.Add("smartCallbackJoinGame");
        tempList.Add(message);
        GameFactory.GetInstance().smartFoxCallBackQueue.Add(tempList);
    }

    //表情
    public void smartCallbackExpression(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // "0" opens the purchase prompt; any other value shows the player's own expression and
        // sends it to the opponent.
        if (message.Equals("0"))
        {
            //没购买过表情信息
            GameFactory.GetInstance().gameUI.GetComponent<GameUI>().showBuyExpression();
        }
        else
        {
            // The coroutine runs on this MonoBehaviour, so it stops if this object is disabled or
            // destroyed; true marks the local player's expression, while
            // smartCallbackShowExpression passes false for one received.
            StartCoroutine(GameFactory.GetInstance().gameUI.GetComponent<GameUI>().ShowExpression(true, GameFactory.GetInstance().gameUI.GetComponent<GameUI>().expressionName));
            // The send is made only when GameStatus reports a network and loginNetWork is set;
            // otherwise cannotConnect is shown. Several handlers below use the same check.
            if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
            {
                SmartFox.smartSendExpression("emoticon_send_events", GameFactory.GetInstance().gameUI.GetComponent<GameUI>().expressionName, GameFactory.GetInstance().playerModelAnother.uid);
            }
            else
            {
                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
            }
        }
    }

    public void smartCallbackShowExpression(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // The message text is passed straight through as the name of the expression to display.
        StartCoroutine(GameFactory.GetInstance().gameUI.GetComponent<GameUI>().ShowExpression(false, message));
    }

    public void smartCallbackBuyExpression(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // Only "1" closes the purchase panel and shows and sends the expression; any other result
        // only hides the wait indicator.
        if (message.Equals("1"))
        {
            //购买成功
            GameFactory.GetInstance().buyToApp.transform.FindChild("BuyExpression").gameObject.SetActive(false);
            StartCoroutine(GameFactory.GetInstance().gameUI.GetComponent<GameUI>().ShowExpression(true, GameFactory.GetInstance().gameUI.GetComponent<GameUI>().expressionName));
            if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
            {
                SmartFox.smartSendExpression("emoticon_send_events", GameFactory.GetInstance().gameUI.GetComponent<GameUI>().expressionName, GameFactory.GetInstance().playerModelAnother.uid);
            }
            else
            {
                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
            }
        }
    }

    public void smartCallbackjoinRoomError(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // Only "0" is handled: a toast is shown and the lobby list for the current RoomList.type
        // is requested again; other codes are ignored.
        if (message.Equals("0"))
        {
            //匹配房间时没有等待的房间时，创建房间需要用到        
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.noRoom);
            if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
            {
                SmartFox.smartExtension("lobby_events", "lobby_type", GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>().type);
            }
            else
            {
                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
            }
        }
    }

    public void log(string log)
    {
        // Appends "log=" plus the text plus "=" to the shared OnGUI buffer without hiding the wait
        // indicator.
        GameFactory.GetInstance().OnGUI = GameFactory.GetInstance().OnGUI + "log=" + log + "=";
    }

    public void onResume(string message)
    {
        // An empty message only refreshes currency; a non-empty one carries "name@token" with an
        // optional third "@" field.
        if(message.Equals(string.Empty)){
            if(GameFactory.GetInstance().gamePlayModel != null){
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.ResumeMode;
                    SmartFox.smartExtension("get_gold_and_yb_Info", "", "");
                }
                else
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
            }
        }else{
            if(GameFactory.GetInstance().gamePlayModel != null){
                string[] data = message.Split('@');
                // The same user name only refreshes currency; a different name replaces the
                // credentials and sets reLoading. The message needs at least two '@'-separated
                // fields for data[1] to exist.
                if (GameFactory.GetInstance().playerModel.gameUserName.Equals(data[0]))
                {
                    if(GameFactory.GetInstance().gamePlayModel != null){
                        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                        {
                            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.ResumeMode;
                            SmartFox.smartExtension("get_gold_and_yb_Info", "", "");
                        }
                        else
                        {

                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                        }
                    }
                }
                else
                {
                    // Example: "alice@tok@sp1" while the stored name is "bob" sets gameUserName to
                    // alice, token to tok and loginSp to sp1.
                    GameFactory.GetInstance().playerModel.gameUserName = data[0];
                    GameFactory.GetInstance().playerModel.token = data[1];
                    // loginSp changes only when there are exactly three fields and the third is
                    // non-empty; otherwise the previous value stays.
                    if(data.Length == 3 && !data[2].Equals(string.Empty)){
                        GameFactory.GetInstance().playerModel.loginSp = data[2];
                    }
                    GameFactory.GetInstance().gamePlayModel.reLoading = true;
                }
            }
        }
        
    }

    //新手课程
    public void smartCallbackNoviceCourse(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // Only "1" marks the player as experienced; any other value, including an empty string,
        // sets isNovice.
        if (message.Equals("1"))
        {
            GameFactory.GetInstance().isNovice = false;
        }
        else
        {
            GameFactory.GetInstance().isNovice = true;
        }

        // Novices see the course while the room list and home page are hidden; others may instead
        // get the activity red-packet prompt when activity_hb is set.
        if (GameFactory.GetInstance().isNovice)
        {
            GameFactory.GetInstance().noviceCourse.SetActive(true);
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
            GameFactory.GetInstance().homePageUI.SetActive(false);
        }
        else
        {
            //添加活动——第一次红包提示
            if (GameFactory.GetInstance().activity_hb)
            {
                GameFactory.GetInstance().homePageUI.transform.FindChild("HomePageOnClick").GetComponent<HomePageOnClick>().matchActivityHongBao();
            }
        }
    }

    public void SmartFoxCallBackClub(string _message)
    {
        // Cue updates apply only when playerType is Match and isMoveClub is false; in all other
        // states the message is dropped.
        if (GameFactory.GetInstance().playerType == PlayerType.Match)
        {
            if (!GameFactory.GetInstance().isMoveClub)
            {
                // "1" hides the cue; any other message must be "x@y@z" Euler angles.
                if (_message.Equals("1"))
                {
                    GameFactory.GetInstance().cueObj.SetActive(false);
                }
                else
                {
                    string[] array = _message.Split('@');
                    // InvariantCulture makes "10.5" parse the same on devices whose locale uses a
                    // comma as the decimal separator.
                    float xx = float.Parse(array[0], CultureInfo.InvariantCulture);
                    float yy = float.Parse(array[1], CultureInfo.InvariantCulture);
                    float zz = float.Parse(array[2], CultureInfo.InvariantCulture);
                    GameFactory.GetInstance().cueObj.SetActive(true);
                    // The cue is moved to ball 0 and its model offset is reset to zero before the
                    // new rotation is stored.
                    GameFactory.GetInstance().cueObj.transform.position = GameFactory.GetInstance().ballDic[0].transform.position;
                    GameFactory.GetInstance().cueObj.transform.FindChild("QiuGan").FindChild("QiuGan").FindChild("Model").localPosition=new Vector3(0,0,0);
                    // Example: "10.5@90@0" stores Quaternion.Euler(10.5, 90, 0) in
                    // InitGame.instance.clubRota.
                    InitGame.instance.clubRota = Quaternion.Euler(xx, yy, zz);
                }
            }
        }

    }


    //接收来自ios的快捷键
    public void ReceiveIosKey(string _message)
    {
        // An empty message restores fixed placeholder text in both labels; otherwise both labels
        // show the received text.
        if(_message.Equals(string.Empty))
        {
            GameFactory.GetInstance().homePageUI.transform.Find("Room").Find("SearchRoom").Find("InputRoomNum").Find("Label").GetComponent<UILabel>().text = "请输入好友房间号";
            GameFactory.GetInstance().homePageUI.transform.Find("CreateRoom").Find("Create").Find("RoomName").Find("RoomName_Input").Find("Label").GetComponent<UILabel>().text = "公平竞技，实力对决";
        }
        else
        {
            GameFactory.GetInstance().homePageUI.transform.Find("Room").Find("SearchRoom").Find("InputRoomNum").Find("Label").GetComponent<UILabel>().text = _message;
            GameFactory.GetInstance().homePageUI.transform.Find("CreateRoom").Find("Create").Find("RoomName").Find("RoomName_Input").Find("Label").GetComponent<UILabel>().text = _message;
        }
    }


    //回复邀请赛
    public void SmartFoxCallBackReceiveAndRefuse(string message)
    {
        // The message is "status@uid"; only status "0" is handled, and messageArray[1] must exist
        // for it.
        string[] messageArray = message.Split('@');
        if (messageArray[0].Equals("0"))
        {
            GameFactory.GetInstance().noticeObj.transform.FindChild("JoinMemoryRoom").gameObject.SetActive(false);
            // If the uid in the message is this player's own, the memory room is also deleted and
            // the my_refuse toast is shown; otherwise the other_refuse toast is shown.
            if (messageArray[1].Equals(GameFactory.GetInstance().playerModel.uid))
            {
                GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>().delMemory();
                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.my_refuse);
            }
            else
            {
                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.other_refuse);
            }
            // Refreshes the list for the current type: "1" shows gold rooms, "2" red-packet rooms,
            // "3" all rooms; any other type leaves the list as it is.
            switch (GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>().type)
            {
                case "1":
                    GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>().showGold();
                    break;
                case "2":
                    GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>().showHongBao();
                    break;
                case "3":
                    GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>().showAllRoom();
                    break;
            }
        }
    }

    //判断对方是否在线
    public void SmartFoxCallBackWhetherOnlineStatus(string message)
    {
        // Only "1" updates the invitation panel; any other value is ignored.
        if (message.Equals("1"))
        {
            GameFactory.GetInstance().noticeObj.transform.FindChild("JoinMemoryRoom").GetComponent<JoinMemoryRoomUI>().otherOnLine();
        }
    }

    public void smartCallbackPlayerToSpectator(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        // Setting playerType to Match lets SmartFoxCallBackClub apply cue updates while
        // spectating.
        if(message.Equals("PLAYER_TO_SPECTATOR")){
            GameFactory.GetInstance().playerType = PlayerType.Match;
            GameFactory.GetInstance().spectatorUI.SetActive(true);
            GameFactory.GetInstance().spectatorUI.transform.FindChild("GameUI").gameObject.SetActive(true);
            GameFactory.GetInstance().spectatorUI.transform.FindChild("SpectatorGameOver").gameObject.SetActive(false);
            GameFactory.GetInstance().homePageUI.SetActive(false);
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
            GameFactory.GetInstance().otherUI.transform.FindChild("Spectator").gameObject.SetActive(false);   
        }else if(message.Equals("PLAYER_TO_SPECTATOR_ERROR")){
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.player_to_spectator_error);
            if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
            {
                // The indicator is shown again before the request, and
                // smartCallbackGetSpectatorsList hides it when the list arrives.
                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                SmartFox.smartExtension("get_spectators_list", "", "");
            }
            else
            {
                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
            } 
        }
    }

    //观战者退出加载的回调
    public void smartCallbackSpectatorsLeaveRoom(string message)
    {
        // Only "1" restores the lobby UI and rejoins "lobby", which starts the lobby branch of
        // smartCallbackRoomJoin again.
        if(message.Equals("1")){
            GameFactory.GetInstance().homePageUI.SetActive(true);
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(true);
            GameFactory.GetInstance().spectatorUI.SetActive(false);
            SmartFox.smartJoinReconnectRoom("lobby");
        }
    }

    //世界公告
    public void smartCallbackWorldNotice(string message)
    {
        // Notices are only appended to worldNoticeList; the wait indicator is left as it is.
        GameFactory.GetInstance().worldNoticeList.Add(message);
    }

    public void smartCallbackGetSpectatorsList(string message)
    {
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.getSpectatorsList(message);
    }
}

/// <summary>
/// Holds the deferred work for entries queued by SmartFoxCallBack; each static method name matches
/// the name stored as the first element of its queue entry.
/// </summary>
public class SmartFoxCallBackExecutable
{

    //加入邀请赛包间
    public static void smartCallbackJoinMemoryRoom(string message)
    {
        // The wait indicator is hidden here rather than when the message was queued.
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.joinMemoryRoom(message);
    }

    //创建邀请赛房间-休闲
    public static void smartCallbackJoinGame(string message)
    {
        // Like smartCallbackJoinMemoryRoom above, this hides the indicator and then passes the
        // message to its JsonParse routine.
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().hideWaitSmartCallBack();
        JsonParse.joinGame(message);
    }
}
