/*
 * Turns server message strings into state on the shared GameFactory and into UI changes, with one
 * public static handler per kind of message. Most handlers parse the text with LitJson and hand
 * the object to setModel, which copies each string value onto the model field of the same name; a
 * few take the bare string, such as a room number, a uid or a "0"/"1" result. Handlers then set
 * flags, switch panels or pass a follow-up request to SmartFox. They are grouped as lobby, game,
 * spectating and raw data for other screens.
 */
using System;
using System.Globalization;
using System.Reflection;
using LitJson;
using UnityEngine;

/// <summary>
/// 解析服务端消息：键是模型的字段名，值是字符串
/// </summary>
public class JsonParse
{
    /// <summary>
    /// 消息里有的键写进模型的同名字段
    /// </summary>
    private static void setModel(object model, JsonData data)
    {
        // Keys the model has no field for are skipped, so one message can fill several models:
        // roomList and joinGame each pass the same object to two.
        foreach (string key in data.Keys)
        {
            // GetField with a name finds only public fields, matched by exact name and case.
            FieldInfo field = model.GetType().GetField(key);
            // Only string values are copied; a JSON number or nested object under a matching key
            // leaves the field unchanged.
            if (field != null && data[key].IsString)
            {
                string value = (string)data[key];
                // Enum fields take the member name, or its number in digits. Other types go
                // through Convert with the invariant culture, so "2.5" fills a float with 2.5 and
                // "7" fills an int with 7. A value that fails to convert throws: keys already
                // handled stay set and the remaining keys stay unset.
                field.SetValue(model, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }

    private static float number(string value)
    {
        // The invariant culture makes "12.5" parse the same on a device whose locale writes
        // decimals with a comma.
        return float.Parse(value, CultureInfo.InvariantCulture);
    }

    private static RoomList roomListUI()
    {
        return GameFactory.GetInstance().homePageUI.transform.FindChild("Room").GetComponent<RoomList>();
    }

    /// <summary>
    /// 离开大厅，显示游戏界面
    /// </summary>
    private static void showGameUI()
    {
        GameFactory.GetInstance().homePageUI.SetActive(false);
        GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
        GameFactory.GetInstance().gameUI.SetActive(true);
    }

    #region 大厅
    public static void userAttribute(PlayerModel model, string message)
    {
        setModel(model, JsonMapper.ToObject(message));
        // download marks the model as filled; userAttributeUpdate below leaves it alone.
        model.download = true;
    }

    public static void userAttributeUpdate(PlayerModel model, string message)
    {
        setModel(model, JsonMapper.ToObject(message));
    }

    public static void configValue(string message)
    {
        JsonData data = JsonMapper.ToObject(message);
        foreach (string key in data.Keys)
        {
            // Each top-level object value becomes a GameTypeModel stored under its key, replacing
            // any earlier one; coinValue later reads the entry under "1".
            if (data[key].IsObject)
            {
                GameTypeModel gameTypeModel = new GameTypeModel();
                setModel(gameTypeModel, data[key]);
                GameFactory.GetInstance().gameTypeModelDic[key] = gameTypeModel;
            }
        }
        // The same top level then fills gamePlayModel, where the nested objects are skipped as
        // non-strings.
        setModel(GameFactory.GetInstance().gamePlayModel, data);
    }

    /// <summary>
    /// 金币银币，然后执行等待金币的操作
    /// </summary>
    public static void coinValue(string message)
    {
        GameFactory factory = GameFactory.GetInstance();
        setModel(factory.playerModel, JsonMapper.ToObject(message));
        // The coin fields reach the player, and the room list refreshes, before the pending action
        // is checked.
        roomListUI().refresh();

        GameNeedCoin needCoin = factory.gamePlayModel.gameNeedCoin;
        // gameNeedCoin says which action waited for this balance; Null, LoginMode and ResumeMode
        // only update the display.
        switch (needCoin)
        {
            case GameNeedCoin.Null:
            case GameNeedCoin.LoginMode:
            case GameNeedCoin.ResumeMode:
                return;
            case GameNeedCoin.Integral_Gold_Room:
                // Gold "50" against a cost of "100" shows NeedMoreGold and stops, while "100"
                // against "100" passes. This needs configValue to have stored key "1", or the
                // lookup throws.
                if (number(factory.playerModel.gold) < number(factory.gameTypeModelDic["1"].competition_integral_expend_gold))
                {
                    factory.buyToApp.transform.FindChild("NeedMoreGold").gameObject.SetActive(true);
                    return;
                }
                break;
            case GameNeedCoin.HongBaoMode:
                // Same rule for integral: a balance below competition_hb_expend_integral shows
                // NeedMoreIntegral and stops.
                if (number(factory.playerModel.integral) < number(factory.gameTypeModelDic["1"].competition_hb_expend_integral))
                {
                    factory.buyToApp.transform.FindChild("NeedMoreIntegral").gameObject.SetActive(true);
                    return;
                }
                break;
            case GameNeedCoin.PK_1:
                // When expend_silver_pk is "0", the silver check is skipped and PK_1 always goes
                // on.
                if (!factory.gameTypeModelDic["1"].expend_silver_pk.Equals("0") && number(factory.playerModel.silver) < number(factory.gameTypeModelDic["1"].expendSilver))
                {
                    factory.buyToApp.transform.FindChild("NeedMoreSilver").gameObject.SetActive(true);
                    return;
                }
                break;
        }

        //房间类型：1 积分 2 红包；消耗：2 金币 1 免费
        string roomType = needCoin == GameNeedCoin.HongBaoMode ? "2" : "1";
        // Integral_Gold_Room gives "2", Integral_Free_Room gives "1", and any other mode gives an
        // empty string.
        string expendType = needCoin == GameNeedCoin.Integral_Gold_Room ? "2" : needCoin == GameNeedCoin.Integral_Free_Room ? "1" : "";
        // useCoinButton says which button started the action. PK_1 goes to create_room or a
        // private-room join; other modes go to the cached-room events with the room and cost types
        // above.
        switch (factory.gamePlayModel.useCoinButton)
        {
            case UseCoinButton.CreateRoom_Button:
                if (needCoin == GameNeedCoin.PK_1)
                {
                    SmartFox.smartExtension("create_room", "roomName", factory.playerModel.userCode);
                }
                else
                {
                    SmartFox.smartJoinOrDelMemoryRoom("create_cache_room_events", factory.roomModel.roomName, roomType, expendType);
                }
                break;
            case UseCoinButton.JoinRoom_Botton:
                if (needCoin == GameNeedCoin.PK_1)
                {
                    SmartFox.smartJoinPrivateRoom(factory.roomModel.roomNumber);
                }
                else
                {
                    SmartFox.smartJoinOrDelMemoryRoom("join_cache_room_events", factory.roomModel.roomNumber, roomType, expendType);
                }
                break;
            case UseCoinButton.HongBaoGame_Button:
                factory.homePageUI.transform.FindChild("HomePageOnClick").GetComponent<HomePageOnClick>().matchHongBao();
                break;
            case UseCoinButton.GoldGame_Button:
            case UseCoinButton.SilverGame_Button:
                SmartFox.smartJoinRoom(MatchType.integral_room.ToString());
                // matchType is recorded after the join is passed on, and then the message panel
                // gives way to the matching panel.
                factory.gamePlayModel.matchType = MatchType.integral_room;
                factory.homePageUI.transform.FindChild("Message").gameObject.SetActive(false);
                factory.homePageUI.transform.FindChild("Matching").gameObject.SetActive(true);
                break;
        }
    }

    public static void roomList(string message)
    {
        JsonData data = JsonMapper.ToObject(message);
        // All three lists are rebuilt from scratch on each message, with entries appended in
        // message order.
        GameFactory.GetInstance().allRoomList.Clear();
        GameFactory.GetInstance().goldRoomList.Clear();
        GameFactory.GetInstance().hongBaoRoomList.Clear();
        for (int i = 0; i < data.Count; i++)
        {
            RoomModel roomModel = new RoomModel();
            setModel(roomModel, data[i]);
            // The same entry also fills the creator's PlayerModel, so creator keys sit beside the
            // room keys in one object.
            setModel(roomModel.createPlayer, data[i]);
            GameFactory.GetInstance().allRoomList.Add(roomModel);
            // Rooms of other types appear only in allRoomList.
            if (roomModel.roomType == MatchType.integral_room)
            {
                GameFactory.GetInstance().goldRoomList.Add(roomModel);
            }
            else if (roomModel.roomType == MatchType.hb_room)
            {
                GameFactory.GetInstance().hongBaoRoomList.Add(roomModel);
            }
        }
        // homePageRoomList flags the new lists as ready.
        GameFactory.GetInstance().gamePlayModel.homePageRoomList = true;
    }

    public static void createRoom(string message)
    {
        // The message is the bare room number.
        GameFactory.GetInstance().roomModel.roomNumber = message;
        GameFactory.GetInstance().gamePlayModel.matchType = MatchType.friend_pk;
        GameFactory.GetInstance().gamePlayModel.gameMode = "CreateRoom";
        showGameUI();
    }

    public static void createMemoryRoom(string message)
    {
        setModel(GameFactory.GetInstance().roomModel, JsonMapper.ToObject(message));
        GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").GetComponent<NewCreateRoomUI>().createRoomSuccess();
        // Afterwards, lobby_events with the current RoomList type is passed to
        // SmartFox.smartExtension.
        SmartFox.smartExtension("lobby_events", "lobby_type", roomListUI().type);
    }

    public static void joinPrivateRoom(string message)
    {
        // "0" means the join failed: a toast shows and nothing else changes.
        if (message.Equals("0"))
        {
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.joinPrivateRoomFail);
            return;
        }
        GameFactory.GetInstance().roomModel.roomNumber = message;
        GameFactory.GetInstance().gamePlayModel.matchType = MatchType.friend_pk;
        GameFactory.GetInstance().gamePlayModel.roomStatusBool = true;
        // When GameUI is already open, as after createRoom, only the room fields change; otherwise
        // this side is the joiner and leaves the lobby.
        if (!GameFactory.GetInstance().gameUI.activeSelf)
        {
            //加入者
            GameFactory.GetInstance().gamePlayModel.gameMode = "JoinRoom";
            GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").gameObject.SetActive(false);
            showGameUI();
        }
    }

    public static void delMemoryRoom(string message)
    {
        // Only "1" removes the room from the list; other replies are ignored.
        if (message.Equals("1"))
        {
            roomListUI().delMemory();
        }
    }

    public static void hasMemoryRoom(string message)
    {
        setModel(GameFactory.GetInstance().roomModel, JsonMapper.ToObject(message));
        roomListUI().showMyMemoryRoom();
    }

    public static void joinMemoryRoom(string message)
    {
        // The joining player's data goes into playerModelAnother before the notice shows.
        userAttribute(GameFactory.GetInstance().playerModelAnother, message);
        GameFactory.GetInstance().noticeObj.transform.FindChild("JoinMemoryRoom").gameObject.SetActive(true);
    }

    public static void matchRequest(string message)
    {
        // Handled exactly as joinGame.
        joinGame(message);
    }

    public static void joinGame(string message)
    {
        JsonData data = JsonMapper.ToObject(message);
        // One object fills both roomModel and gamePlayModel, and each takes the keys it has fields
        // for.
        setModel(GameFactory.GetInstance().roomModel, data);
        setModel(GameFactory.GetInstance().gamePlayModel, data);
        GameFactory.GetInstance().homePageUI.transform.FindChild("Matching").gameObject.SetActive(false);
        showGameUI();
    }
    #endregion

    #region 游戏
    public static void countTimeJson(string message)
    {
        GameFactory factory = GameFactory.GetInstance();
        JsonData data = JsonMapper.ToObject(message);
        // uid and roundTime must both be JSON strings; roundTime is parsed as an int, so "15"
        // works and "15.0" throws.
        string uid = (string)data["uid"];
        int roundTime = int.Parse((string)data["roundTime"]);
        // Every model with that uid is updated, covering both the players' and the spectated
        // models.
        foreach (PlayerModel model in new PlayerModel[] { factory.playerModel, factory.playerModelAnother, factory.spectatorPlayerModel, factory.spectatorPlayerModelAnother })
        {
            if (model.uid.Equals(uid))
            {
                model.roundTime = roundTime;
            }
        }
        // The bar moves only while GameUI is open and only for this game's two players: MyData for
        // this player, OtherData for the other.
        if (factory.gameUI.activeSelf && (uid.Equals(factory.playerModel.uid) || uid.Equals(factory.playerModelAnother.uid)))
        {
            Transform tra = factory.gameUI.transform.FindChild("GameUI").FindChild("Match_Title").FindChild(uid.Equals(factory.playerModel.uid) ? "MyData" : "OtherData");
            // This is the fraction of the round left: 15 of 30 gives 0.5, and the float cast keeps
            // the division fractional.
            tra.FindChild("TimeProgress").GetComponent<UIProgressBar>().value = (float)roundTime / factory.gamePlayModel.roundTime;
        }
    }

    public static void roomAttribute(string message)
    {
        setModel(GameFactory.GetInstance().gamePlayModel, JsonMapper.ToObject(message));
        if (GameFactory.GetInstance().spectatorUI.activeSelf)
        {
            // downLoad is set on SpectatorGameUI only while spectating.
            GameFactory.GetInstance().spectatorUI.GetComponent<SpectatorGameUI>().downLoad = true;
        }
    }

    public static void changeStrikeUser(string message)
    {
        // The message is the user code of the player to strike next; both of GameUI's init flags
        // are then cleared.
        GameFactory.GetInstance().gamePlayModel.changeUserCode = message;
        GameFactory.GetInstance().gameUI.GetComponent<GameUI>().initMyDataBool = false;
        GameFactory.GetInstance().gameUI.GetComponent<GameUI>().initOtherDataBool = false;
    }

    public static void serverMessage(string message)
    {
        userAttributeUpdate(GameFactory.GetInstance().playerModel, message);
    }

    public static void reconnectOtherInfo(string message)
    {
        userAttribute(GameFactory.GetInstance().playerModelAnother, message);
        //断线时游戏界面还开着：重新打开，GameUI 按重连恢复这局
        GameFactory.GetInstance().gameUI.SetActive(false);
        showGameUI();
    }

    public static void returnRoundOver(string message)
    {
        // The message is the round winner's uid; any uid that is not this player's, including an
        // empty one, counts for the other side. The balls are then reset for the next round.
        if (message.Equals(GameFactory.GetInstance().playerModel.uid))
        {
            GameFactory.GetInstance().gamePlayModel.my_win++;
        }
        else
        {
            GameFactory.GetInstance().gamePlayModel.other_win++;
        }
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().reStart();
    }

    public static void returnGameOver(string message)
    {
        JsonData data = JsonMapper.ToObject(message);
        setModel(GameFactory.GetInstance().playerModel, data);
        setModel(GameFactory.GetInstance().gamePlayModel, data);
        // The winner is decided by winnerUsercode matching this player's uid, read after both
        // models have taken the message.
        bool win = GameFactory.GetInstance().gamePlayModel.winnerUsercode.Equals(GameFactory.GetInstance().playerModel.uid);
        GameFactory.GetInstance().gameUI.SetActive(false);
        // Success or Fail is chosen before GameoverUI is shown.
        GameFactory.GetInstance().gameoverUI.transform.FindChild("Success").gameObject.SetActive(win);
        GameFactory.GetInstance().gameoverUI.transform.FindChild("Fail").gameObject.SetActive(!win);
        GameFactory.GetInstance().gameoverUI.SetActive(true);
    }

    /// <summary>
    /// 再来一局的结果，等待界面处理
    /// </summary>
    public static void againGame(string message)
    {
        // int.Parse throws on a non-number, leaving againResultBool unset.
        GameFactory.GetInstance().gamePlayModel.againGame = int.Parse(message);
        GameFactory.GetInstance().gamePlayModel.againResultBool = true;
        GameFactory.GetInstance().gameoverUI.transform.FindChild("WaitAgain").gameObject.SetActive(true);
    }

    public static void follow(string message)
    {
        // "1" sets followSuccess, and nothing here clears it.
        if (message.Equals("1"))
        {
            GameFactory.GetInstance().gamePlayModel.followSuccess = true;
        }
    }

    /// <summary>
    /// 回到选择模式，等待界面处理
    /// </summary>
    public static void returnMode(string mode)
    {
        // The mode argument is not read; only the flag and the waiting panel change.
        GameFactory.GetInstance().gamePlayModel.returnMode = true;
        GameFactory.GetInstance().homePageUI.transform.FindChild("WaitPlayerSelect").gameObject.SetActive(true);
    }

    public static void validation_token(string message)
    {
        // Any reply but "1" marks the login as lost; cannotConnect also sets joinReconnectRoomBool
        // when GameUI is open.
        if (!message.Equals("1"))
        {
            GameFactory.GetInstance().gamePlayModel.loginNetWork = false;
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
        }
    }
    #endregion

    #region 观战
    public static void playerUserAttribute(string message)
    {
        JsonData data = JsonMapper.ToObject(message);
        // The message must be an array of two player objects: index 0 fills spectatorPlayerModel
        // and index 1 the other. With fewer than two, it throws before the second model is filled.
        setModel(GameFactory.GetInstance().spectatorPlayerModel, data[0]);
        GameFactory.GetInstance().spectatorPlayerModel.download = true;
        setModel(GameFactory.GetInstance().spectatorPlayerModelAnother, data[1]);
        GameFactory.GetInstance().spectatorPlayerModelAnother.download = true;
    }

    private static PlayerModel spectatorModel(string uid)
    {
        // Any uid that is not the first player's maps to the second, so an unknown uid updates
        // spectatorPlayerModelAnother.
        return GameFactory.GetInstance().spectatorPlayerModel.uid.Equals(uid) ? GameFactory.GetInstance().spectatorPlayerModel : GameFactory.GetInstance().spectatorPlayerModelAnother;
    }

    public static void spectatorServerMessage(string message)
    {
        JsonData data = JsonMapper.ToObject(message);
        // The message's own uid picks which spectated player its fields fill.
        setModel(spectatorModel((string)data["uid"]), data);
    }

    public static void returnSpectatorGameOver(string message)
    {
        Transform spectatorUI = GameFactory.GetInstance().spectatorUI.transform;
        spectatorUI.FindChild("GameUI").gameObject.SetActive(false);
        spectatorUI.FindChild("SpectatorGameOver").gameObject.SetActive(true);
        // The message is a uid, and the label shows that player's name through the same lookup.
        spectatorUI.FindChild("SpectatorGameOver").FindChild("Label").GetComponent<UILabel>().text = spectatorModel(message).playerName;
    }

    public static void getSpectatorsList(string message)
    {
        JsonData data = JsonMapper.ToObject(message);
        // The list is rebuilt, and then SpectatorList redraws its rows from it.
        GameFactory.GetInstance().spectatorsList.Clear();
        for (int i = 0; i < data.Count; i++)
        {
            SpectatorsModel spectatorsModel = new SpectatorsModel();
            setModel(spectatorsModel, data[i]);
            GameFactory.GetInstance().spectatorsList.Add(spectatorsModel);
        }
        GameFactory.GetInstance().otherUI.transform.FindChild("Spectator").GetComponent<SpectatorList>().showList();
    }
    #endregion

    #region 其他界面的数据
    public static void historyInfo(string message)
    {
        // Raw JsonData is kept for other screens, and each message replaces the previous one; the
        // three handlers below work the same way.
        GameFactory.GetInstance().historyInfo = JsonMapper.ToObject(message);
    }

    public static void battleinfo(string message)
    {
        GameFactory.GetInstance().battleInfo = JsonMapper.ToObject(message);
    }

    public static void lastHistory(string message)
    {
        GameFactory.GetInstance().lastHistory = JsonMapper.ToObject(message);
    }

    public static void followList(string message)
    {
        GameFactory.GetInstance().followList = JsonMapper.ToObject(message);
    }
    #endregion
}
