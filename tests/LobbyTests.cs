/*
 * Covers the lobby: profile and configuration callbacks, the coin title, the room list and its
 * tabs, the create-panel labels and the coin check before joining or creating. Rooms holds three
 * rooms by creators 7 (the logged-in player), 8 (hb_room) and 9 (integral_room). Rows joins the
 * grid's row names in child order. Setup and Coins build callbacks whose values differ from
 * Login's, so assertions can tell which reply was applied.
 */
using System.Linq;
using Xunit;

public class LobbyTests : GameTest
{
	const string Send = "send SmartFoxCallBack ";
	const string Grid = "ScrollView/Room/Grid/";
	const string Create = "HomePageUI/CreateRoom/Create/";
	const string Rooms = Send + "smartCallbackRoomList [" +
		"{\"roomNumber\":\"1007\",\"roomName\":\"Mine\",\"roomType\":\"integral_room\",\"uid\":\"7\",\"playerName\":\"Me\",\"playerSex\":\"1\",\"playerPhoto\":\"\"}," +
		"{\"roomNumber\":\"2008\",\"roomName\":\"Hb\",\"roomType\":\"hb_room\",\"uid\":\"8\",\"playerName\":\"Eva\",\"playerSex\":\"0\",\"playerPhoto\":\"\"}," +
		"{\"roomNumber\":\"3009\",\"roomName\":\"Gold\",\"roomType\":\"integral_room\",\"uid\":\"9\",\"playerName\":\"Bob\",\"playerSex\":\"1\",\"playerPhoto\":\"\"}]";

	/// <summary>
	/// Values differ from Login's (roundTime 25, not 30), so the labels prove the newer config. pk
	/// sets expend_silver_pk, with "0" for a free friend PK.
	/// </summary>
	static string Setup(string pk)
	{
		return Send + "smartCallbackConfigValue {\"roundTime\":\"25\",\"1\":{\"competition_hb_award_min\":\"2\",\"competition_hb_award_max\":\"6\",\"competition_hb_expend_integral\":\"300\",\"competition_integral_expend_gold\":\"25\",\"competition_integral_award_gold\":\"35\",\"award_integral_free\":\"11\",\"award_integral_free_vip\":\"16\",\"expend_silver_pk\":\"" + pk + "\",\"expendSilver\":\"45\"}}";
	}

	static string Coins(string gold, string silver, string integral)
	{
		// Balance is fixed at 4, which the title's Hongbao label shows.
		return Send + "smartCallbackCoinValue {\"gold\":\"" + gold + "\",\"silver\":\"" + silver + "\",\"integral\":\"" + integral + "\",\"balance\":\"4\"}";
	}

	static string Rows()
	{
		UnityEngine.Transform grid = Obj("ScrollView/Room/Grid").transform;
		return string.Join(",", Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).gameObject.name));
	}

	static void ShowList()
	{
		Run(Rooms);
		Host.Wait(0.2f);
	}

	static void OpenCreatePanel()
	{
		Run("click HomePageUI/Room OnActive CreateRoom_Button");
		Host.Wait(0.2f);
	}

	[Fact]
	public void MyProfileFirstFillsAndAsksEncryptionThenUpdatesAndOtherFillsAnother()
	{
		// No Login here, so the first UserAttribute is the first profile the game sees.
		Calls.Clear();
		Run(Send + "smartCallbackUserAttribute {\"uid\":\"7\",\"userCode\":\"1007\",\"playerName\":\"Me\",\"playerSex\":\"1\",\"gold\":\"10\"}");
		PlayerModel me = Game.playerModel;
		Assert.True(me.download);
		Assert.Equal(1, me.playerSex);
		// Only the first profile triggers the encryption request, carrying userCode 1007 as a
		// number.
		Assert.Equal(new[] { "encryption(DownloadMac, {\"pid\":\"20051\",\"userCode\":1007})" }, Calls);
		// A partial update changes playerName and keeps gold and userCode, with no second request.
		Run(Send + "smartCallbackUserAttribute {\"playerName\":\"Me2\"}");
		Assert.Equal("Me2", me.playerName);
		Assert.Equal("10", me.gold);
		Assert.Equal("1007", me.userCode);
		Assert.Single(Calls);
		// The other user's attribute fills playerModelAnother and leaves my profile alone.
		Run(Send + "smartCallbackOtherUserAttribute {\"uid\":\"8\",\"playerName\":\"Eva\",\"playerSex\":\"0\"}");
		Assert.True(Game.playerModelAnother.download);
		Assert.Equal("Eva", Game.playerModelAnother.playerName);
		Assert.Equal("Me2", me.playerName);
	}

	[Fact]
	public void ConfigurationFillsTheCreateRoomPanel()
	{
		Login();
		Run(Setup("0"));
		Assert.Equal(25, Game.gamePlayModel.roundTime);
		OpenCreatePanel();
		Assert.True(Active(Create + "HongBao"));
		Assert.False(Active("HomePageUI/Room"));
		// Panel labels come from the Setup values: range 2-6, 300 integral, 25 gold cost, 35 award
		// and 16 VIP award. The free friend PK label shows because pk is 0.
		Assert.Equal("2-6元随机奖金赛", Label(Create + "HongBao/Title_Label"));
		Assert.Equal("消耗:300积分", Label(Create + "HongBao/Need_Label"));
		Assert.Equal("消耗:25金币", Label(Create + "Gold_Integral/Need_Label"));
		Assert.Equal("奖励:35积分", Label(Create + "Gold_Integral/Award_Label"));
		Assert.Equal("VIP奖励:16积分", Label(Create + "Free_Integral/Award_Label"));
		Assert.Equal("限时免费", Label(Create + "FriendPK/Need_Label"));
	}

	[Fact]
	public void FriendPkShowsItsPriceWhenNotFree()
	{
		Login();
		Run(Setup("1"));
		OpenCreatePanel();
		// With pk 1 the friend PK label shows expendSilver 45 instead.
		Assert.Equal("需45金币", Label(Create + "FriendPK/Need_Label"));
	}

	[Fact]
	public void CoinsShowOnTheTitleWithVipAndLotteryMarks()
	{
		Login();
		Assert.False(Active("HomePageUI/Room/Title_Bg/Head/VIP_Bg"));
		Assert.False(Active("HomePageUI/Room/LuckDraw_Button/RedPoint_Bg"));
		// Title labels show integral 700, balance 4, gold 120 and silver 6. if_vip 1 and
		// if_lottery true switch on the VIP and red-point marks.
		Run(Send + "smartCallbackUserAttribute {\"if_vip\":\"1\",\"if_lottery\":\"true\"}", Coins("120", "6", "700"));
		Assert.Equal("700", Label("HomePageUI/Room/Title_Bg/JiFen/Label"));
		Assert.Equal("4", Label("HomePageUI/Room/Title_Bg/Hongbao/Label"));
		Assert.Equal("120", Label("HomePageUI/Room/Title_Bg/Gold/Label"));
		Assert.Equal("6", Label("HomePageUI/Room/Title_Bg/Silver/Label"));
		Assert.True(Active("HomePageUI/Room/Title_Bg/Head/VIP_Bg"));
		Assert.True(Active("HomePageUI/Room/LuckDraw_Button/RedPoint_Bg"));
	}

	[Fact]
	public void ShortCoinsShowTheirBuyPromptInsteadOfTheAction()
	{
		Login();
		// Prompts are hidden first, so each assertion shows the coin check opened it.
		foreach (string prompt in new[] { "NeedMoreGold", "NeedMoreIntegral", "NeedMoreSilver" })
			Obj("BuyToApp/" + prompt).SetActive(false);
		ShowList();
		// Each action is short by one against Login's config. The gold room needs
		// competition_integral_expend_gold 20, so 19 gold is short. The hb room needs 200
		// integral, so 199 is short. The friend PK needs expendSilver 40, so 39 silver is short.
		Run("tap " + Grid + "9/JoinGoldRoom_Button", Coins("19", "50", "500"));
		Assert.True(Active("BuyToApp/NeedMoreGold"));
		Assert.False(Active("BuyToApp/NeedMoreIntegral"));
		Run("tap " + Grid + "8/JoinMoneyRoom_Button", Coins("100", "50", "199"));
		Assert.True(Active("BuyToApp/NeedMoreIntegral"));
		Assert.False(Active("BuyToApp/NeedMoreSilver"));
		OpenCreatePanel();
		Run("click HomePageUI/CreateRoom OnActive FriendPK_Toggle", "click HomePageUI/CreateRoom OnActive CreateRoom_Button", Coins("100", "39", "500"));
		Assert.True(Active("BuyToApp/NeedMoreSilver"));
		// Every action first asks for coin info, three times in all, and none goes on to join or
		// create.
		Assert.Equal(3, Calls.Count(c => c.StartsWith("smartExtension(get_gold_and_yb_Info")));
		Assert.DoesNotContain(Calls, c => c.StartsWith("smartJoin") || c.Contains("create_room"));
	}

	[Fact]
	public void FreeFriendPkIsCreatedWithoutSilver()
	{
		Login();
		Run(Setup("0"));
		OpenCreatePanel();
		// With pk 0 even 0 silver creates the room under userCode 1007.
		Run("click HomePageUI/CreateRoom OnActive FriendPK_Toggle", "click HomePageUI/CreateRoom OnActive CreateRoom_Button", Coins("100", "0", "500"));
		Assert.Equal("smartExtension(create_room, roomName, 1007)", Calls.Last());
	}

	[Fact]
	public void RoomListShowsRowsByCreatorWithOwnRoomFirst()
	{
		Login();
		ShowList();
		// Rows are named by creator uid. My row offers only the self-join button and its own
		// background, the hb row offers the money button, and the integral row offers both free
		// and gold buttons.
		Assert.Equal("7,8,9", Rows());
		Assert.True(Active(Grid + "7/JoinSelfRoom_Button"));
		Assert.False(Active(Grid + "7/JoinFreeRoom_Button"));
		Assert.Equal("my_roomlist_bg", Obj(Grid + "7/Bg").GetComponent<UISprite>().spriteName);
		Assert.True(Active(Grid + "8/JoinMoneyRoom_Button"));
		Assert.False(Active(Grid + "8/JoinGoldRoom_Button"));
		// playerSex 0 gives the woman head texture.
		Assert.Equal("woman", Obj(Grid + "8/Head").GetComponent<UITexture>().mainTexture.name);
		Assert.True(Active(Grid + "9/JoinFreeRoom_Button") && Active(Grid + "9/JoinGoldRoom_Button"));
		Assert.False(Active(Grid + "9/JoinMoneyRoom_Button"));
		Assert.Equal("roomlist_bg", Obj(Grid + "9/Bg").GetComponent<UISprite>().spriteName);
		Assert.Equal("Gold", Label(Grid + "9/RoomName_Label"));
		Assert.Equal("Bob", Label(Grid + "9/Head/Name_Label"));
	}

	[Fact]
	public void TabsAskTheirTypeAndFilterTheRows()
	{
		Login();
		ShowList();
		Run("send HomePageUI/Room showGold");
		// Each tab asks for its lobby type: gold 1, hong bao 2, all 3. The next list is filtered
		// by it: 7 and 9 are integral rooms, 8 the hb room.
		Assert.Equal("smartExtension(lobby_events, lobby_type, 1)", Calls.Last());
		ShowList();
		Assert.Equal("7,9", Rows());
		Run("send HomePageUI/Room showHongBao");
		ShowList();
		Assert.Equal("8", Rows());
		Run("click HomePageUI/Room OnActive RefreshRoomList_Button");
		// Refresh repeats the current tab's type.
		Assert.Equal("smartExtension(lobby_events, lobby_type, 2)", Calls.Last());
		Run("send HomePageUI/Room showAllRoom");
		Assert.Equal("smartExtension(lobby_events, lobby_type, 3)", Calls.Last());
		ShowList();
		Assert.Equal("7,8,9", Rows());
	}

	[Fact]
	public void RowNoteButtonShowsTheExplain()
	{
		Login();
		// Hidden first so the assertion shows the note button opened it; both room panels hide
		// meanwhile.
		Obj("HomePageUI/FreeRoom_Explain").SetActive(false);
		ShowList();
		Run("tap " + Grid + "9/Note_Button");
		Assert.True(Active("HomePageUI/FreeRoom_Explain"));
		Assert.False(Active("HomePageUI/Room"));
		Assert.False(Active("ScrollView/Room"));
	}

	[Fact]
	public void JoinRoomErrorToastsAndAsksTheListAgain()
	{
		Login();
		// The hong bao tab is chosen so the re-request after the error must carry its type 2.
		Run("send HomePageUI/Room showHongBao");
		Calls.Clear();
		Run(Send + "smartCallbackjoinRoomError 0");
		Host.Wait(0.2f);
		Assert.True(Active("Toast"));
		Assert.Equal(StringConfig.noRoom, Label("Toast"));
		Assert.Equal(new[] { "smartExtension(lobby_events, lobby_type, 2)" }, Calls);
	}
}
