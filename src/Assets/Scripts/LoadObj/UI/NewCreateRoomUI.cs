/*
 * Runs a panel for creating or joining a room. The field createRoomType holds one of four room
 * kinds, and chooseCreateRoomBg highlights the matching card. OnEnable resets the panel to the
 * red-packet kind and fills the cost and reward labels from gameTypeModelDic["1"]. OnActive
 * handles every click by the clicked GameObject's name. Both the create and join paths write their
 * choices into shared GameFactory models (gameNeedCoin, useCoinButton, and roomName or roomNumber)
 * and only then send the "get_gold_and_yb_Info" extension request. createRoomSuccess closes this
 * panel and shows the home page Room view again.
 */
using UnityEngine;

/// <summary>
/// 创建房间界面
/// </summary>
public class NewCreateRoomUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable and read by the JoinRoom_Button branch, which compares its text with
    /// the placeholder StringConfig.inputRoomName to tell whether a room number was entered.
    /// </summary>
    private UILabel input_Label;//输入框label
    /// <summary>
    /// Each kind maps to one GameNeedCoin value in the CreateRoom_Button branch: integral_gold_room
    /// to Integral_Gold_Room, integral_free_room to Integral_Free_Room, hb_room to HongBaoMode and
    /// friendPK_room to PK_1.
    /// </summary>
    public enum CreateRoomType
    {
        integral_gold_room, //大厅钥匙，金豆竞猜（积分）
        integral_free_room, //大厅钥匙，免费竞猜（积分）
        hb_room,            //大厅钥匙，红包比赛
        friendPK_room       //对战房，积分比赛
    };
    private string roomName = string.Empty;
    /// <summary>
    /// Holds the current selection. OnEnable resets it to hb_room on every opening, so it matches
    /// the HongBao toggle that is switched on there. chooseCreateRoomBg reads it to pick the
    /// highlighted card, and CreateRoom_Button reads it to pick its branch.
    /// </summary>
    private CreateRoomType createRoomType = CreateRoomType.hb_room;
	// Use this for initialization
	void Start ()
    {

	}
	
	/// <summary>
	/// Runs each time the panel becomes active, so the selection, toggles and labels are rebuilt
	/// from the current gameTypeModelDic["1"] values rather than kept from the last time the panel
	/// was open.
	/// </summary>
	void OnEnable()
    {
        // The type must be set before chooseCreateRoomBg runs, because that method reads
        // createRoomType to decide which card gets the highlight sprite.
        createRoomType = CreateRoomType.hb_room;
        chooseCreateRoomBg();
        // The red-packet kind shows the editable name input and hides the label that the friend PK
        // kind uses.
        this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").gameObject.SetActive(true);
        this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("FriendPK_Label").gameObject.SetActive(false);
        // The default name text is built from the award range; for example, min 1 and max 5 give
        // "实力对决，抢1-5元随机奖金!". On create, this label text is what gets copied into
        // roomModel.roomName.
        this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").FindChild("Label").GetComponent<UILabel>().text = "实力对决，抢" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_min + "-" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_max + "元随机奖金!";
        this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("Title_Label").GetComponent<UILabel>().text = GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_min + "-" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_max + "元随机奖金赛";
        this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("Need_Label").GetComponent<UILabel>().text = "消耗:" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_expend_integral + "积分";
        this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("Award_Label").GetComponent<UILabel>().text = "奖励:" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_min + "-" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_max + "元奖金";
        // The gold card shows its gold cost with the StringConfig.gold unit and its points reward.
        this.gameObject.transform.FindChild("Create").FindChild("Gold_Integral").FindChild("Need_Label").GetComponent<UILabel>().text = "消耗:" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_expend_gold + StringConfig.gold;
        this.gameObject.transform.FindChild("Create").FindChild("Gold_Integral").FindChild("Award_Label").GetComponent<UILabel>().text = "奖励:" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold + "积分";
        // The free card has no cost line, so Need_Label is used for the member reward and
        // Award_Label for the VIP reward.
        this.gameObject.transform.FindChild("Create").FindChild("Free_Integral").FindChild("Need_Label").GetComponent<UILabel>().text = "会员奖励:" + GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free + "积分";
        this.gameObject.transform.FindChild("Create").FindChild("Free_Integral").FindChild("Award_Label").GetComponent<UILabel>().text = "VIP奖励:" + GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip + "积分";
        // This is an exact string comparison, so only the value "0" shows the limited-time-free
        // text. Any other value shows a cost read from expendSilver, which is a different field
        // from the one tested here.
        if (GameFactory.GetInstance().gameTypeModelDic["1"].expend_silver_pk.Equals("0"))
        {//时效内免费
            this.gameObject.transform.FindChild("Create").FindChild("FriendPK").FindChild("Need_Label").GetComponent<UILabel>().text = "限时免费";
        }
        else
        {
            this.gameObject.transform.FindChild("Create").FindChild("FriendPK").FindChild("Need_Label").GetComponent<UILabel>().text = "需" + GameFactory.GetInstance().gameTypeModelDic["1"].expendSilver + StringConfig.gold;
        }
        // Forces the four toggles to agree with the hb_room reset above, so the checked card and
        // the highlighted card are the same one.
        this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("HongBao_Toggle").GetComponent<UIToggle>().Set(true);
        this.gameObject.transform.FindChild("Create").FindChild("Gold_Integral").FindChild("Gold_Toggle").GetComponent<UIToggle>().Set(false);
        this.gameObject.transform.FindChild("Create").FindChild("Free_Integral").FindChild("Free_Toggle").GetComponent<UIToggle>().Set(false);
        this.gameObject.transform.FindChild("Create").FindChild("FriendPK").FindChild("FriendPK_Toggle").GetComponent<UIToggle>().Set(false);
        // The label is cached here for JoinRoom_Button. The input value is cleared first and the
        // placeholder text is written to the label afterwards, so the placeholder is what stays
        // shown and a join click with nothing typed is caught.
        input_Label = this.gameObject.transform.FindChild("Search").FindChild("SearchRoom").FindChild("InputRoomNum").FindChild("Label").GetComponent<UILabel>();
        this.gameObject.transform.FindChild("Search").FindChild("SearchRoom").FindChild("InputRoomNum").GetComponent<UIInput>().value = string.Empty;
        input_Label.text = StringConfig.inputRoomName;
    }
	// Update is called once per frame
	void Update ()
    {
	}
    /// <summary>
    /// Receives the clicked GameObject and branches on its name. The case strings must match the
    /// scene object names exactly; any other name does nothing.
    /// </summary>
    public void OnActive(GameObject obj)
    {
        switch (obj.name)
        {
            case "CreateRoom_Button"://创建房间
                // Both the device network status and gamePlayModel.loginNetWork must be true. If
                // either fails, cannotConnect is shown and no room request is sent.
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    switch (createRoomType)
                    {
                        case CreateRoomType.integral_gold_room:
                            // The room name is the label text. This is the default prompt written
                            // by OnEnable or a toggle handler unless the user changed it.
                            GameFactory.GetInstance().roomModel.roomName = this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").FindChild("Label").GetComponent<UILabel>().text;
                            // gameNeedCoin and useCoinButton are set before the request goes out,
                            // so the shared models already describe this create action when it is
                            // sent.
                            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.Integral_Gold_Room;
                            GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.CreateRoom_Button;
                            // A wait indicator is shown before the extension request is sent; the
                            // join path below does not show one.
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                            SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                            break;
                        case CreateRoomType.integral_free_room:
                            // When loginSp equals "1", the NeedLogSP panel under buyToApp is shown
                            // instead, and nothing is written to the models and no request is
                            // sent.
                            if (GameFactory.GetInstance().playerModel.loginSp.Equals("1"))
                            {
                                GameFactory.GetInstance().buyToApp.transform.FindChild("NeedLogSP").gameObject.SetActive(true);
                            }
                            else
                            {
                                GameFactory.GetInstance().roomModel.roomName = this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").FindChild("Label").GetComponent<UILabel>().text;
                                GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.Integral_Free_Room;
                                GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.CreateRoom_Button;
                                GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                                SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                            }
                            
                            break;
                        case CreateRoomType.hb_room:
                            GameFactory.GetInstance().roomModel.roomName = this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").FindChild("Label").GetComponent<UILabel>().text;
                            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.HongBaoMode;
                            GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.CreateRoom_Button;
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                            SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                            break;
                        // This branch does not write roomModel.roomName, so that field keeps
                        // whatever value it had before. The visible name for this kind is the
                        // player's userCode label.
                        case CreateRoomType.friendPK_room:
                            GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.PK_1;
                            GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.CreateRoom_Button;
                            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                            SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                            break;
                    }
                }
                else
                {
                    // Reached when either network condition fails, for every room kind.
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
                break;
            case "Back_Button"://取消返回
                // The home page Room view is shown before this panel deactivates itself, so one of
                // the two is always visible.
                GameFactory.GetInstance().homePageUI.transform.FindChild("Room").gameObject.SetActive(true);
                this.gameObject.SetActive(false);
                break;
            case "HongBao_Toggle":
                // The guard means a click on the toggle that is already selected changes nothing.
                // The name label is only overwritten when the type actually changes, which keeps
                // text the user already typed.
                if (createRoomType != CreateRoomType.hb_room)
                {
                    createRoomType = CreateRoomType.hb_room;
                    chooseCreateRoomBg();
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").gameObject.SetActive(true);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("FriendPK_Label").gameObject.SetActive(false);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").FindChild("Label").GetComponent<UILabel>().text = "实力对决，抢" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_min + "-" + GameFactory.GetInstance().gameTypeModelDic["1"].competition_hb_award_max + "元随机奖金!";
                }
                break;
            case "Gold_Toggle":
                // The gold kind and the free kind both use the same fixed prompt text, in place of
                // the award-range text.
                if (createRoomType != CreateRoomType.integral_gold_room)
                {
                    createRoomType = CreateRoomType.integral_gold_room;
                    chooseCreateRoomBg();
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").gameObject.SetActive(true);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("FriendPK_Label").gameObject.SetActive(false);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").FindChild("Label").GetComponent<UILabel>().text = "公平竞技，赢积分！";
                }
                break;
            case "Free_Toggle":
                if (createRoomType != CreateRoomType.integral_free_room)
                {
                    createRoomType = CreateRoomType.integral_free_room;
                    chooseCreateRoomBg();
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").gameObject.SetActive(true);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("FriendPK_Label").gameObject.SetActive(false);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").FindChild("Label").GetComponent<UILabel>().text = "公平竞技，赢积分！";
                }
                break;
            case "FriendPK_Toggle":
                // This kind swaps the editable name input for FriendPK_Label and fills it with the
                // player's userCode, so no name can be typed.
                if (createRoomType != CreateRoomType.friendPK_room)
                {
                    createRoomType = CreateRoomType.friendPK_room;
                    chooseCreateRoomBg();
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("RoomName_Input").gameObject.SetActive(false);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("FriendPK_Label").gameObject.SetActive(true);
                    this.gameObject.transform.FindChild("Create").FindChild("RoomName").FindChild("FriendPK_Label").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.userCode;
                }
                break;
            case "RoomName_Input":
                //数字键盘
                SmartFox.IosOpenKey(10, 0);
                break;
            case "JoinRoom_Button"://加入房间
                // If the label still shows the placeholder, a failure toast is shown and no
                // request is sent.
                if (input_Label.text.Equals(StringConfig.inputRoomName))
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.joinPrivateRoomFail);
                }
                else
                {
                    if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                    {//网络环境
                        // Joining always uses PK_1 whatever kind is selected. The room number is
                        // the label text, stored in roomModel.roomNumber before the request.
                        GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.PK_1;
                        GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.JoinRoom_Botton;
                        GameFactory.GetInstance().roomModel.roomNumber = input_Label.text;
                        SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                    }
                    else
                    {
                        // A failed network check on join shows the same cannotConnect message as
                        // on create.
                        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                    }
                }
                break;
        }
    }
    /// <summary>
    /// 创建房间成功
    /// </summary>
    public void createRoomSuccess()
    {
        // Brings back the home page Room view and changes the normal sprite of its
        // CreateRoom_Button to "button_exit". It then shows a success toast and hides this panel.
        GameFactory.GetInstance().homePageUI.transform.FindChild("Room").gameObject.SetActive(true);
        GameFactory.GetInstance().homePageUI.transform.FindChild("Room").FindChild("CreateRoom_Button").GetComponent<UIButton>().normalSprite = "button_exit";
        GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast("房间创建成功");
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 选择创建房间类型背景
    /// </summary>
    public void chooseCreateRoomBg()
    {
        // Each case sets exactly one card's Bg to createroom_choose_bg and the other three to
        // createroom_other_bg. An enum value without a case would leave every sprite unchanged.
        switch (createRoomType)
        {
            case CreateRoomType.hb_room:
                this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_choose_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Gold_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Free_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("FriendPK").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                break;
            case CreateRoomType.integral_gold_room:
                this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Gold_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_choose_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Free_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("FriendPK").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                break;
            case CreateRoomType.integral_free_room:
                this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Gold_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Free_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_choose_bg";
                this.gameObject.transform.FindChild("Create").FindChild("FriendPK").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                break;
            case CreateRoomType.friendPK_room:
                this.gameObject.transform.FindChild("Create").FindChild("HongBao").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Gold_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("Free_Integral").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_other_bg";
                this.gameObject.transform.FindChild("Create").FindChild("FriendPK").FindChild("Bg").GetComponent<UISprite>().spriteName = "createroom_choose_bg";
                break;
        }
    }
}
