/*
 * Drives the home-page room lobby. It asks the server for room lists and rebuilds the scrollable
 * rows from shared GameFactory state. It also sends row and toolbar clicks to join, create,
 * search, delete or explain actions. Requests go through SmartFox.smartExtension with the lobby
 * type held in type. Update rebuilds the rows whenever gamePlayModel.homePageRoomList is raised,
 * pointing GameFactory.roomList at the list that type selects. Each row is named after its
 * creator's uid, which ItemOnClick uses to find the room again, and CreateRoom_Button's sprite
 * name works as a create-or-exit switch that showMyMemoryRoom and delMemory flip.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomList : MonoBehaviour
{
    /// <summary>
    /// Lobby type sent with list requests and read by Update to choose the source list: "1" gold,
    /// "2" hongBao, "3" all; any other value leaves GameFactory.roomList as it was when rows are
    /// rebuilt.
    /// </summary>
    public string type = "3";
    /// <summary>
    /// Set in Start so the first show, where Unity calls OnEnable before Start, runs initGame only
    /// once.
    /// </summary>
    private bool init;
    /// <summary>
    /// Rooms whose roomNumber equals the player's userCode, collected during each rebuild so
    /// delMemory can take them out of the shared list.
    /// </summary>
    private List<RoomModel> myRoomList = new List<RoomModel>();
    /// <summary>
    /// Y position for the next row; reset to 0 at each rebuild and lowered by 185 after each row
    /// placed.
    /// </summary>
    private int high_y;

    /// <summary>
    /// Re-runs initGame each time the lobby is shown again; on the first enable init is still
    /// false, so Start handles that call instead.
    /// </summary>
    void OnEnable()                                               //UI显示时调用
    {
        if (init)                                                 //初始化完成
        {
            initGame();
        }
    }

    void Start()
    {
        if (!init)
        {
            init = true;
            initGame();
        }
    }

    /// <summary>
    /// Resets the lobby on show: when online it clears any join mode left in gameNeedCoin and asks
    /// for balances and the full list. It then resets the play model, sets the filter popup to all
    /// rooms, fills the header through refresh and lets spendShow adjust type. The local steps run
    /// offline too.
    /// </summary>
    public void initGame()
    {
        // Both the device network check and the logged-in flag must hold before a server request;
        // the same pair of checks gates every request this class sends.
        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
        {
            //初始化回到界面
            //发送获取金币和银币信息
            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.Null;
            SmartFox.smartExtension("get_gold_and_yb_Info", "", "");
            // Asks for lobby type "3" whatever type currently holds.
            SmartFox.smartExtension("lobby_events", "lobby_type", "3");
        }
        //初始化游戏
        GameFactory.GetInstance().gamePlayModel.gamePlayModel();
        // Puts the filter popup back on its all-rooms entry.
        transform.gameObject.transform.FindChild("PopupList").GetComponent<UIPopupList>().value = "全部房间";
        refresh();
        spendShow();
    }

    /// <summary>
    /// Polls the shared homePageRoomList flag and rebuilds the rows once per raise; the flag is
    /// cleared first so the rebuild is not repeated on later frames.
    /// </summary>
    void Update()
    {
        if (GameFactory.GetInstance().gamePlayModel.homePageRoomList)
        {
            GameFactory.GetInstance().gamePlayModel.homePageRoomList = false;
            // Re-shows the scroll view's Room container, which other lobby actions hide when
            // leaving the lobby.
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(true);
            //清除已有的展示房间
            for (int i = 0; i < GameFactory.GetInstance().roomObjList.Count; i++)
            {
                // Destroy is deferred to the end of the frame, so the old rows still exist while
                // the new ones are created below.
                Destroy(GameFactory.GetInstance().roomObjList[i]);
            }
            // With keepWithinPanel off, the grid is flagged to reposition and the scroll view is
            // moved back to its starting position; clamping is then switched back on for the new
            // rows.
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").FindChild("Grid").GetComponent<UIGrid>().keepWithinPanel = false;
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").FindChild("Grid").GetComponent<UIGrid>().repositionNow = true;
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").GetComponent<UIScrollView>().ResetPosition();
            GameFactory.GetInstance().scrollView.transform.FindChild("Room").FindChild("Grid").GetComponent<UIGrid>().keepWithinPanel = true;
            // Own-room tracking and row placement restart with each rebuild.
            myRoomList.Clear();
            high_y = 0;
            // Assigns the chosen list object itself, not a copy, so a later removal from
            // GameFactory.roomList in delMemory also changes goldRoomList, hongBaoRoomList or
            // allRoomList.
            switch (type)
            {
                case "1":
                    GameFactory.GetInstance().roomList = GameFactory.GetInstance().goldRoomList;
                    break;
                case "2":
                    GameFactory.GetInstance().roomList = GameFactory.GetInstance().hongBaoRoomList;
                    break;
                case "3":
                    GameFactory.GetInstance().roomList = GameFactory.GetInstance().allRoomList;
                    break;
            }
            //进入展示房间
            for (int i = 0; i < GameFactory.GetInstance().roomList.Count; i++)
            {
                // A room counts as the player's own when its roomNumber equals the player's
                // userCode.
                if (GameFactory.GetInstance().roomList[i].roomNumber.Equals(GameFactory.GetInstance().playerModel.userCode))
                {
                    myRoomList.Add(GameFactory.GetInstance().roomList[i]);
                }
                // An own room at index 0 gets a row. At any other index it is still recorded in
                // myRoomList, but no row is built for it and it takes no 185-unit slot.
                if (GameFactory.GetInstance().roomList[i].roomNumber.Equals(GameFactory.GetInstance().playerModel.userCode) && i != 0) //有自己房间并且排序不是第一个，这地方的目的是把自己创建的房间放到最前
                { continue; }
                // The row prefab is loaded from Resources and instantiated once per listed room.
                GameObject roomList = (GameObject)Instantiate(Resources.Load("Prefabs/UI/Room_List"));
                // ItemOnClick compares a clicked button's parent name with each room's creator
                // uid, so the buttons must stay direct children of this row.
                roomList.name = GameFactory.GetInstance().roomList[i].createPlayer.uid;
                if (GameFactory.GetInstance().roomList[i].roomNumber.Equals(GameFactory.GetInstance().playerModel.userCode))
                {
                    // Own room: only the join-self button is shown and wired, and the own-room
                    // background is used.
                    roomList.transform.FindChild("JoinSelfRoom_Button").gameObject.SetActive(true);
                    UIEventListener.Get(roomList.transform.FindChild("JoinSelfRoom_Button").gameObject).onClick = ItemOnClick;
                    roomList.transform.FindChild("JoinFreeRoom_Button").gameObject.SetActive(false);
                    roomList.transform.FindChild("JoinGoldRoom_Button").gameObject.SetActive(false);
                    roomList.transform.FindChild("JoinMoneyRoom_Button").gameObject.SetActive(false);
                    roomList.transform.FindChild("Bg").GetComponent<UISprite>().spriteName = "my_roomlist_bg";
                }
                else
                {
                    // For other rooms, hb_room shows only the money join button, while
                    // integral_room shows both the free and gold join buttons. Any other roomType
                    // keeps the prefab's button states and gets no join handler here.
                    if (GameFactory.GetInstance().roomList[i].roomType == MatchType.hb_room)
                    {
                        roomList.transform.FindChild("JoinMoneyRoom_Button").gameObject.SetActive(true);
                        UIEventListener.Get(roomList.transform.FindChild("JoinMoneyRoom_Button").gameObject).onClick = ItemOnClick;
                        roomList.transform.FindChild("JoinFreeRoom_Button").gameObject.SetActive(false);
                        roomList.transform.FindChild("JoinGoldRoom_Button").gameObject.SetActive(false);
                        roomList.transform.FindChild("JoinSelfRoom_Button").gameObject.SetActive(false);
                    }
                    else if (GameFactory.GetInstance().roomList[i].roomType == MatchType.integral_room)
                    {
                        roomList.transform.FindChild("JoinFreeRoom_Button").gameObject.SetActive(true);
                        UIEventListener.Get(roomList.transform.FindChild("JoinFreeRoom_Button").gameObject).onClick = ItemOnClick;
                        roomList.transform.FindChild("JoinGoldRoom_Button").gameObject.SetActive(true);
                        UIEventListener.Get(roomList.transform.FindChild("JoinGoldRoom_Button").gameObject).onClick = ItemOnClick;
                        roomList.transform.FindChild("JoinSelfRoom_Button").gameObject.SetActive(false);
                        roomList.transform.FindChild("JoinMoneyRoom_Button").gameObject.SetActive(false);
                    }
                    // Every row that is not the player's own uses the common background.
                    roomList.transform.FindChild("Bg").GetComponent<UISprite>().spriteName = "roomlist_bg";
                }

                // The note button is wired on every row, whatever the room type.
                UIEventListener.Get(roomList.transform.FindChild("Note_Button").gameObject).onClick = ItemOnClick;

                roomList.transform.FindChild("RoomName_Label").GetComponent<UILabel>().text = GameFactory.GetInstance().roomList[i].roomName;
                roomList.transform.FindChild("Head").FindChild("Name_Label").GetComponent<UILabel>().text = GameFactory.GetInstance().roomList[i].createPlayer.playerName;
                roomList.transform.FindChild("Head").FindChild("Name_Label").GetComponent<UILabel>().keepCrispWhenShrunk = UILabel.Crispness.OnDesktop;
                // Puts the sex badge 20 units past the name label's measured width; for example, a
                // 120-wide name places it at x 140.
                roomList.transform.FindChild("Head").FindChild("Name_Label").FindChild("Sex_bg").localPosition = new Vector3(roomList.transform.FindChild("Head").FindChild("Name_Label").GetComponent<UILabel>().width + 20, 0, 0);
                // playerSex 0 and 1 pick the matching badge and default head texture; any other
                // value keeps the prefab's.
                if (GameFactory.GetInstance().roomList[i].createPlayer.playerSex == 0)
                {
                    roomList.transform.FindChild("Head").FindChild("Name_Label").FindChild("Sex_bg").GetComponent<UISprite>().spriteName = "women_flag_v1_1";
                    roomList.transform.FindChild("Head").GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Textures/woman");
                }
                else if (GameFactory.GetInstance().roomList[i].createPlayer.playerSex == 1)
                {
                    roomList.transform.FindChild("Head").FindChild("Name_Label").FindChild("Sex_bg").GetComponent<UISprite>().spriteName = "man_flag_v1_1";
                    roomList.transform.FindChild("Head").GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Textures/man");
                }
                // The photo download is given the same UITexture, so its result can replace the
                // default head texture set just above.
                AsyncImageDownload.Instance.SetAsyncImage(GameFactory.GetInstance().roomList[i].createPlayer.playerPhoto, roomList.transform.FindChild("Head").GetComponent<UITexture>());
                if (GameFactory.GetInstance().roomList[i].roomType == MatchType.hb_room)
                {
                }
                else
                {
                    // Only hb_room rows keep HongBao_Flag visible.
                    roomList.transform.FindChild("HongBao_Flag").gameObject.SetActive(false);
                }

                // Recorded so the next rebuild can destroy this row.
                GameFactory.GetInstance().roomObjList.Add(roomList);
                roomList.transform.parent = GameFactory.GetInstance().scrollView.transform.FindChild("Room").FindChild("Grid");
                // Reparenting keeps the world scale, so the local scale is reset to 1 inside the
                // grid.
                roomList.transform.localScale = new Vector3(1, 1, 1);
                // Rows stack downward 185 units apart: the first at y 0, the second at -185, the
                // third at -370.
                roomList.transform.localPosition = new Vector3(0, high_y, 0);
                high_y = high_y - 185;
            }
        }
    }

    /// <summary>
    /// Handles lobby toolbar clicks by the clicked object's name; names not listed do nothing.
    /// </summary>
    void OnActive(GameObject obj)
    {
        switch (obj.name)
        {
            case "CreateRoom_Button":
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // The Background sprite name acts as the mode. button_establish opens the
                    // create panel, and button_exit deletes the player's cached room.
                    // showMyMemoryRoom and delMemory switch normalSprite between these two names.
                    // Offline this case does nothing.
                    if (GameFactory.GetInstance().homePageUI.transform.FindChild("Room").FindChild("CreateRoom_Button").FindChild("Background").GetComponent<UISprite>().spriteName.Equals("button_establish"))
                    {
                        // Opens CreateRoom with its Create part, and hides its Search part, the
                        // room scroll view and this lobby.
                        GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").gameObject.SetActive(true);
                        GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").FindChild("Create").gameObject.SetActive(true);
                        GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").FindChild("Search").gameObject.SetActive(false);
                        GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
                        gameObject.SetActive(false);
                    }
                    else if (GameFactory.GetInstance().homePageUI.transform.FindChild("Room").FindChild("CreateRoom_Button").FindChild("Background").GetComponent<UISprite>().spriteName.Equals("button_exit"))
                    {
                        // The delete request carries "1" for integral_room and "2" for hb_room;
                        // other room types send nothing.
                        switch (GameFactory.GetInstance().roomModel.roomType)
                        {
                            case MatchType.integral_room:
                                // The wait indicator is shown before the request goes out.
                                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                                SmartFox.smartJoinOrDelMemoryRoom("del_cache_room_events", GameFactory.GetInstance().roomModel.roomNumber, "1", "");
                                break;
                            case MatchType.hb_room:
                                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                                SmartFox.smartJoinOrDelMemoryRoom("del_cache_room_events", GameFactory.GetInstance().roomModel.roomNumber, "2", "");
                                break;
                            default:
                                break;
                        }
                    }
                }
                break;
            case "SearchRoom_Button":
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // Reuses the CreateRoom panel with only its Search part visible.
                    GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").gameObject.SetActive(true);
                    GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").FindChild("Create").gameObject.SetActive(false);
                    GameFactory.GetInstance().homePageUI.transform.FindChild("CreateRoom").FindChild("Search").gameObject.SetActive(true);
                    GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
                    gameObject.SetActive(false);
                }
                break;
            case "RefreshRoomList_Button":
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    //重新刷新对应房间列表
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                    // Re-requests the list for the current type; rows change only when Update
                    // later sees homePageRoomList raised.
                    SmartFox.smartExtension("lobby_events", "lobby_type", type);
                }
                else
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
                break;
            // This button has no action here.
            case "FreeGame_Button":
                break;
            case "RemoveRoom_Button":
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // Sends the same delete request as the exit mode of CreateRoom_Button, but
                    // without the wait indicator; offline it shows the cannot-connect notice.
                    switch (GameFactory.GetInstance().roomModel.roomType)
                    {
                        case MatchType.integral_room:
                            SmartFox.smartJoinOrDelMemoryRoom("del_cache_room_events", GameFactory.GetInstance().roomModel.roomNumber, "1", "");
                            break;
                        case MatchType.hb_room:
                            SmartFox.smartJoinOrDelMemoryRoom("del_cache_room_events", GameFactory.GetInstance().roomModel.roomNumber, "2", "");
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
                break;
            case "InputRoomNum":
                SmartFox.IosOpenKey(6, 4);
                break;
            case "Popup List":
                // Only prints the popup's label text to the console.
                print(transform.gameObject.transform.FindChild("Popup List").FindChild("Label").GetComponent<UILabel>().text);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Switches to the gold list. type is stored before the request so the next rebuild in Update
    /// copies goldRoomList. Offline, type keeps its value and the cannot-connect notice is shown.
    /// </summary>
    public void showGold()
    {
        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
        {
            type = "1";
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
            SmartFox.smartExtension("lobby_events", "lobby_type", type);
        }
        else
        {
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
        }
    }

    /// <summary>
    /// Same as showGold, but with type "2" for the hongBao list.
    /// </summary>
    public void showHongBao()
    {
        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
        {
            type = "2";
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
            SmartFox.smartExtension("lobby_events", "lobby_type", type);
        }
        else
        {
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
        }
    }

    /// <summary>
    /// Same as showGold, but with type "3" for the full list.
    /// </summary>
    public void showAllRoom()
    {
        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
        {
            type = "3";
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
            SmartFox.smartExtension("lobby_events", "lobby_type", type);
        }
        else
        {
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
        }
    }

    /// <summary>
    /// Fills the header from playerModel: integral, balance, gold and silver as text. The VIP badge
    /// shows only when if_vip is exactly "1", and the lottery red dot only when if_lottery is
    /// exactly "true"; any other string hides them.
    /// </summary>
    public void refresh()
    {
        transform.gameObject.transform.FindChild("Title_Bg").FindChild("JiFen").FindChild("Label").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.integral + "";
        transform.gameObject.transform.FindChild("Title_Bg").FindChild("Hongbao").FindChild("Label").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.balance + "";
        transform.gameObject.transform.FindChild("Title_Bg").FindChild("Gold").FindChild("Label").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.gold + "";
        transform.gameObject.transform.FindChild("Title_Bg").FindChild("Silver").FindChild("Label").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.silver + "";
        if (GameFactory.GetInstance().playerModel.if_vip.Equals("1"))
        {
            transform.gameObject.transform.FindChild("Title_Bg").FindChild("Head").FindChild("VIP_Bg").gameObject.SetActive(true);
        }
        else
        {
            transform.gameObject.transform.FindChild("Title_Bg").FindChild("Head").FindChild("VIP_Bg").gameObject.SetActive(false);
        }
        if (GameFactory.GetInstance().playerModel.if_lottery.Equals("true"))
        {
            transform.gameObject.transform.FindChild("LuckDraw_Button").FindChild("RedPoint_Bg").gameObject.SetActive(true);
        }
        else
        {
            transform.gameObject.transform.FindChild("LuckDraw_Button").FindChild("RedPoint_Bg").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets type to "3" only when gameTypeModelDic has entries; otherwise type keeps its current
    /// value.
    /// </summary>
    public void spendShow()
    {
        if (GameFactory.GetInstance().gameTypeModelDic.Count > 0)
        {
            type = "3";
        }
    }

    /// <summary>
    /// Finds the clicked row's room by matching the button's parent name with each room's creator
    /// uid. Because the loop does not stop at the first match, every room sharing that uid is acted
    /// on.
    /// </summary>
    void ItemOnClick(GameObject obj)
    {
        for (int i = 0; i < GameFactory.GetInstance().roomList.Count; i++)
        {
            if (GameFactory.GetInstance().roomList[i].createPlayer.uid.Equals(obj.transform.parent.name))
            {
                GameFactory.GetInstance().OnGUI = GameFactory.GetInstance().OnGUI + "111=" + GameFactory.GetInstance().roomList[i].roomNumber;
                switch (obj.name)
                {
                    // Own room: moves from the home page straight to the game UI with Free player
                    // type and gameMode "0", without any server call.
                    case "JoinSelfRoom_Button":
                        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                        {
                            GameFactory.GetInstance().playerType = PlayerType.Free;
                            GameFactory.GetInstance().gamePlayModel.gameMode = "0";
                            GameFactory.GetInstance().homePageUI.SetActive(false);
                            GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
                            GameFactory.GetInstance().gameUI.SetActive(true);
                        }
                        else
                        {
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                        }
                        break;
                    // The three join buttons differ only in gameNeedCoin: Integral_Free_Room,
                    // Integral_Gold_Room or HongBaoMode. Each stores the room number and a join
                    // mode in the shared model and asks for balances, without sending a join
                    // request itself.
                    case "JoinFreeRoom_Button":
                        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                        {
                            GameFactory.GetInstance().roomModel.roomNumber = GameFactory.GetInstance().roomList[i].roomNumber;
                            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.Integral_Free_Room;
                            GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.JoinRoom_Botton;
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                            SmartFox.smartExtension("get_gold_and_yb_Info", "", "");
                        }
                        else
                        {
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                        }
                        break;
                    case "JoinGoldRoom_Button":
                        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                        {
                            GameFactory.GetInstance().roomModel.roomNumber = GameFactory.GetInstance().roomList[i].roomNumber;
                            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.Integral_Gold_Room;
                            GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.JoinRoom_Botton;
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                            SmartFox.smartExtension("get_gold_and_yb_Info", "", "");
                        }
                        else
                        {
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                        }
                        break;
                    case "JoinMoneyRoom_Button":
                        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                        {
                            GameFactory.GetInstance().roomModel.roomNumber = GameFactory.GetInstance().roomList[i].roomNumber;
                            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.HongBaoMode;
                            GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.JoinRoom_Botton;
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                            SmartFox.smartExtension("get_gold_and_yb_Info", "", "");
                        }
                        else
                        {
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                        }
                        break;
                    // Hides the lobby and shows FreeRoom_Explain; this works offline too.
                    case "Note_Button":
                        GameFactory.GetInstance().homePageUI.transform.FindChild("Room").gameObject.SetActive(false);
                        GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
                        GameFactory.GetInstance().homePageUI.transform.FindChild("FreeRoom_Explain").gameObject.SetActive(true);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Puts CreateRoom_Button into exit mode, which OnActive reads back from the sprite name.
    /// </summary>
    public void showMyMemoryRoom()
    {
        GameFactory.GetInstance().homePageUI.transform.FindChild("Room").FindChild("CreateRoom_Button").GetComponent<UIButton>().normalSprite = "button_exit";
    }

    /// <summary>
    /// Removes the player's own rooms from the shared roomList, which after a rebuild is the source
    /// list itself. It then raises homePageRoomList so Update rebuilds on its next frame, and
    /// returns CreateRoom_Button to create mode. Remove drops only the first equal entry on each
    /// call.
    /// </summary>
    public void delMemory()
    {
        for (int i = 0; i < myRoomList.Count; i++)
        {
            GameFactory.GetInstance().roomList.Remove(myRoomList[i]);
        }
        myRoomList.Clear();
        GameFactory.GetInstance().gamePlayModel.homePageRoomList = true;
        GameFactory.GetInstance().homePageUI.transform.FindChild("Room").FindChild("CreateRoom_Button").GetComponent<UIButton>().normalSprite = "button_establish";
    }
}
