/*
 * Exercises room creation, memory rooms, joins by number or list row, quick match and invitations,
 * each after the Login in the constructor. Many actions first ask the native layer for coins
 * (Ask). They make their real call only once a Coins reply arrives, so tests check Last before and
 * after feeding Coins. MyRoom feeds a list holding my room 1007 with a memory-room record of the
 * same type, which sets the create button to its exit sprite.
 */
using UnityEngine;
using Xunit;

// Create, join and remove a room, quick match, invitations.
public class RoomTests : GameTest
{
	const string Send = "send SmartFoxCallBack ";
	const string Cb = Send + "smartCallback";
	const string Coins = Cb + "CoinValue {\"gold\":\"100\",\"silver\":\"50\",\"integral\":\"500\",\"balance\":\"3\"}";
	const string Panel = "click HomePageUI/CreateRoom OnActive ";
	const string Ask = "smartExtension(get_gold_and_yb_Info, , )";
	const string Btn = "HomePageUI/Room/CreateRoom_Button/Background";
	const string Mem = "smartJoinOrDelMemoryRoom(";
	const string Open = "click HomePageUI/Room OnActive CreateRoom_Button";
	const string Hp = "click HomePageUI/HomePageOnClick UIActive ";

	public RoomTests() { Login(); }

	static string Last { get { return Calls[Calls.Count - 1]; } }
	static string Sprite(string path) { return Obj(path).GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// GameObject.Find finds only active objects and returns null otherwise, so a removed or hidden
	/// row counts as not shown.
	/// </summary>
	static bool Shown(string path) { GameObject go = GameObject.Find(path); return go != null && go.activeInHierarchy; }
	/// <summary>
	/// Rooms 1007 (mine, of the given type), 1008 integral by uid 8 and 1009 hb by uid 9, plus the
	/// memory-room record for 1007.
	/// </summary>
	static void MyRoom(string type)
	{
		Run(Cb + "RoomList [{\"roomNumber\":\"1007\",\"roomType\":\"" + type + "\",\"uid\":\"7\"},{\"roomNumber\":\"1008\",\"roomType\":\"integral_room\",\"uid\":\"8\"},{\"roomNumber\":\"1009\",\"roomType\":\"hb_room\",\"uid\":\"9\"}]",
			Cb + "HasMemoryRoom {\"roomNumber\":\"1007\",\"roomName\":\"Mine\",\"roomType\":\"" + type + "\"}", "wait 0.2");
	}

	[Theory]
	[InlineData("HongBao_Toggle", "HongBao", Mem + "create_cache_room_events, 实力对决，抢1-5元随机奖金!, 2, )")]
	[InlineData("Gold_Toggle", "Gold_Integral", Mem + "create_cache_room_events, 公平竞技，赢积分！, 1, 2)")]
	[InlineData("Free_Toggle", "Free_Integral", Mem + "create_cache_room_events, 公平竞技，赢积分！, 1, 1)")]
	[InlineData("FriendPK_Toggle", "FriendPK", "smartExtension(create_room, roomName, 1007)")]
	public void CreateRoomOfEachType(string toggle, string chosen, string call)
	{
		// FriendPK is toggled first so every case switches selection; only the chosen option's
		// background is highlighted.
		Run(Open, "wait 0.2", Panel + "FriendPK_Toggle", Panel + toggle);
		foreach (string type in new[] { "HongBao", "Gold_Integral", "Free_Integral", "FriendPK" })
			Assert.Equal(type == chosen ? "createroom_choose_bg" : "createroom_other_bg", Sprite("HomePageUI/CreateRoom/Create/" + type + "/Bg"));
		// The trailing arguments differ by choice: hong bao is 2 with an empty last value, gold is
		// 1 and 2, free is 1 and 1. Friend PK instead creates a room under userCode 1007.
		Run(Panel + "CreateRoom_Button");
		Assert.Equal(Ask, Last);
		Run(Coins);
		Assert.Equal(call, Last);
	}

	[Fact]
	public void FreeRoomNeedsFullLogin()
	{
		// loginSp 1 blocks a free room before any coin query, so no call is made at all.
		Run(Cb + "UserAttribute {\"loginSp\":\"1\"}", Open, "wait 0.2", Panel + "Free_Toggle", Panel + "CreateRoom_Button");
		Assert.True(Active("BuyToApp/NeedLogSP"));
		Assert.Empty(Calls);
	}

	[Fact]
	public void MemoryRoomCreated()
	{
		// A created memory room toasts success, switches the create button to exit, closes the
		// panel and refreshes the full list (type 3).
		Run(Open, "wait 0.2", Cb + "CreateMemoryRoom {\"roomNumber\":\"1007\",\"roomType\":\"hb_room\"}", "wait 0.2");
		Assert.Equal("房间创建成功", Label("Toast"));
		Assert.Equal("button_exit", Sprite(Btn));
		Assert.False(Active("HomePageUI/CreateRoom"));
		Assert.Equal("smartExtension(lobby_events, lobby_type, 3)", Last);
	}

	[Fact]
	public void FriendRoomCreatedOpensGame()
	{
		Run(Open, "wait 0.2", Panel + "FriendPK_Toggle");
		// The friend PK room name shows my userCode 1007.
		Assert.Equal("1007", Label("HomePageUI/CreateRoom/Create/RoomName/FriendPK_Label"));
		Run(Cb + "CreateRoom 1007", "wait 0.2");
		Assert.False(Active("HomePageUI"));
		Assert.Equal("CreateRoom", Game.gamePlayModel.gameMode);
		Assert.Equal(StringConfig.roomName + "1007", Label("GameUI/GameUI/Match_Title/WaitOther_Label"));
	}

	static void OpenSearch(string panel)
	{
		// The create panel's search is opened through its button; the room search panel is just
		// activated.
		if (panel == "HomePageUI/CreateRoom")
			Run("click HomePageUI/Room OnActive SearchRoom_Button");
		else
			Obj(panel).SetActive(true);
		Host.Wait(0.2f);
	}

	[Theory]
	[InlineData("HomePageUI/CreateRoom", "Search/SearchRoom/InputRoomNum", true)]
	[InlineData("HomePageUI/Room/SearchRoom", "InputRoomNum", false)]
	public void JoinByRoomNumber(string panel, string input, bool coins)
	{
		OpenSearch(panel);
		Run("type " + panel + "/" + input + " 4321", "click " + panel + " OnActive JoinRoom_Button");
		// Only the create-panel search asks for coins first; the room search joins directly.
		if (coins)
		{
			Assert.Equal(Ask, Last);
			Run(Coins);
		}
		Assert.Equal("smartJoinPrivateRoom(4321)", Last);
		// Joining by number opens the match title and sets gameMode JoinRoom.
		Run(Cb + "JoinPrivateRoom 4321", "wait 0.2");
		Assert.True(Active("GameUI/GameUI/Match_Title"));
		Assert.False(Active("HomePageUI"));
		Assert.Equal("JoinRoom", Game.gamePlayModel.gameMode);
	}

	[Theory]
	[InlineData("HomePageUI/CreateRoom")]
	[InlineData("HomePageUI/Room/SearchRoom")]
	public void JoinWithoutNumberToasts(string panel)
	{
		OpenSearch(panel);
		Run("click " + panel + " OnActive JoinRoom_Button", "wait 0.2");
		Assert.Equal(StringConfig.joinPrivateRoomFail, Label("Toast"));
		// An empty number only toasts and makes no call.
		Assert.Empty(Calls);
	}

	[Fact]
	public void PrivateJoinFailureToasts()
	{
		// Reply 0 is a failed private join: a toast, and the game screen stays closed.
		Run(Cb + "JoinPrivateRoom 0", "wait 0.2");
		Assert.Equal(StringConfig.joinPrivateRoomFail, Label("Toast"));
		Assert.False(Active("GameUI"));
	}

	[Theory]
	[InlineData("8/JoinGoldRoom_Button", "1008, 1, 2)")]
	[InlineData("8/JoinFreeRoom_Button", "1008, 1, 1)")]
	[InlineData("9/JoinMoneyRoom_Button", "1009, 2, )")]
	public void JoinFromRoomListRow(string button, string args)
	{
		MyRoom("hb_room");
		Run("tap ScrollView/Room/Grid/" + button);
		Assert.Equal(Ask, Last);
		Run(Coins);
		Assert.Equal(Mem + "join_cache_room_events, " + args, Last);
		// Substring(0, 4) takes the four-digit room number from args. The game screen opens only
		// after the 0.2 s wait and shows the second-strike toast, since uid 8 strikes.
		Run(Cb + "JoinGame {\"roomNumber\":\"" + args.Substring(0, 4) + "\",\"gameMode\":\"1\",\"changeUserCode\":\"8\"}");
		Assert.False(Active("GameUI"));
		Host.Wait(0.2f);
		Assert.True(Active("GameUI/GameUI/Match_Title/OtherData"));
		Assert.False(Active("ScrollView/Room"));
		Assert.Equal(StringConfig.secondStrike, Label("Toast"));
	}

	[Fact]
	public void OwnRoomRowStartsFreePlay()
	{
		MyRoom("hb_room");
		// My own row opens free play with gameMode "0".
		Run("tap ScrollView/Room/Grid/7/JoinSelfRoom_Button", "wait 0.2");
		Assert.Equal("0", Game.gamePlayModel.gameMode);
		Assert.Equal(PlayerType.Free, Game.playerType);
		Assert.True(Active("GameUI/GameUI/Free_Title"));
	}

	[Theory]
	[InlineData("hb_room", "CreateRoom_Button", "2", "DelMemoryRoom 1")]
	[InlineData("integral_room", "RemoveRoom_Button", "1", "HasMemoryRoom")]
	public void RemoveMyMemoryRoom(string type, string button, string kind, string reply)
	{
		MyRoom(type);
		Assert.Equal("button_exit", Sprite(Btn));
		Assert.True(Shown("ScrollView/Room/Grid/7"));
		Run("click HomePageUI/Room OnActive " + button);
		// An hb memory room is deleted with kind 2 through CreateRoom_Button and answered by
		// DelMemoryRoom 1. An integral one is deleted with kind 1 through RemoveRoom_Button and
		// answered by a bare HasMemoryRoom. Either way the button returns to establish and only my
		// row leaves the list.
		Assert.Equal(Mem + "del_cache_room_events, 1007, " + kind + ", )", Last);
		Run(Cb + reply, "wait 0.2");
		Assert.Equal("button_establish", Sprite(Btn));
		Assert.False(Shown("ScrollView/Room/Grid/7"));
		Assert.True(Shown("ScrollView/Room/Grid/8"));
	}

	[Theory]
	[InlineData("GoldGame_Button", "integral_room")]
	[InlineData("HBGame_Button", "hb_room")]
	public void QuickMatch(string button, string room)
	{
		// Quick match asks for coins, joins the room type and swaps the message panel for the
		// matching panel. Once in the room it asks for a match, and the match opens the game with
		// the first-strike toast, as uid 7 strikes.
		Run(Hp + button);
		Assert.Equal(Ask, Last);
		Run(Coins);
		Assert.Equal("smartJoinRoom(" + room + ")", Last);
		Assert.False(Active("HomePageUI/Message"));
		Assert.True(Active("HomePageUI/Matching"));
		Run(Cb + "RoomJoin " + room);
		Assert.Equal("smartExtension(match, gameType, " + room + ")", Last);
		Run(Cb + "MatchResponse {\"roomNumber\":\"r1\",\"gameMode\":\"1\",\"changeUserCode\":\"7\",\"random_hb\":\"0\",\"matchType\":\"" + room + "\"}", "wait 0.2");
		Assert.True(Active("GameUI"));
		// Checked with activeSelf, so the matching panel itself must be switched off, not just
		// hidden under a parent.
		Assert.False(Obj("HomePageUI/Matching").activeSelf);
		Assert.Equal(StringConfig.firstStrike, Label("Toast"));
	}

	[Fact]
	public void ExitMatch()
	{
		// Leaving the match restores the message panel and rejoins the lobby.
		Run(Hp + "SilverGame_Button", Coins, Hp + "ExitMatch_Button");
		Assert.True(Active("HomePageUI/Message"));
		Assert.False(Active("HomePageUI/Matching"));
		Assert.Equal("smartJoinReconnectRoom(lobby)", Last);
	}

	[Theory]
	[InlineData("7", true)]
	[InlineData("8", false)]
	public void InvitationRefused(string uid, bool mine)
	{
		MyRoom("hb_room");
		// The invitation panel opens only after a wait, and its online mark only after status 1.
		Run(Cb + "JoinMemoryRoom {\"uid\":\"8\",\"userCode\":\"1008\",\"playerName\":\"Bo\"}");
		Assert.False(Active("Notice/JoinMemoryRoom"));
		Host.Wait(0.2f);
		Assert.False(Shown("Notice/JoinMemoryRoom/Online"));
		Run(Send + "SmartFoxCallBackWhetherOnlineStatus 1");
		Assert.True(Shown("Notice/JoinMemoryRoom/Online"));
		Assert.Equal("Bo", Game.playerModelAnother.playerName);
		// The refusal payload is 0@uid. With my uid 7 the my_refuse toast shows and the create
		// button returns to establish. With 8 the other_refuse toast shows and the button stays
		// exit. Both refresh the full list.
		Run(Send + "SmartFoxCallBackReceiveAndRefuse 0@" + uid, "wait 0.2");
		Assert.False(Active("Notice/JoinMemoryRoom"));
		Assert.Equal(mine ? StringConfig.my_refuse : StringConfig.other_refuse, Label("Toast"));
		Assert.Equal(mine ? "button_establish" : "button_exit", Sprite(Btn));
		Assert.Equal("smartExtension(lobby_events, lobby_type, 3)", Last);
	}
}
