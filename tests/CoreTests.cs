using UnityEngine;
using Xunit;

public class CoreTests : GameTest
{
	/// <summary>
	/// Command prefixes passed to Run.
	/// </summary>
	const string Sfx = "send SmartFoxCallBack ";
	const string Btn = "click HomePageUI/HomePageOnClick UIActive ";
	const string Coin = "smartExtension(get_gold_and_yb_Info, , )";

	[Fact]
	public void NewAccountReloadsThenConnectsLogsInAndResumes()
	{
		Login();
		// The resume message carries user name, token and loginSp joined by '@'.
		Run(Sfx + "onResume bob@tok@1");
		Assert.Equal("bob", Game.playerModel.gameUserName);
		Assert.Equal("tok", Game.playerModel.token);
		Assert.Equal("1", Game.playerModel.loginSp);
		// A new account reloads: by 0.2 s the loading screen is up and InitGame is gone.
		Host.Wait(0.2f);
		Assert.NotNull(GameObject.Find("LoadingUI"));
		Assert.Null(GameObject.Find("InitGame"));
		// By 12 s InitGame is back, the same object as Game.initGameObj, and the player model is
		// not yet initialised.
		Host.Wait(12);
		Assert.False(Game.initPlayerModel);
		Assert.Same(InitGame.instance.gameObject, Game.initGameObj);
		// Cleared so the assertion sees only what the two callbacks trigger, in order.
		Calls.Clear();
		Run(Sfx + "smartCallbackConnection true", Sfx + "smartCallbackLogin true");
		Assert.Equal(new[] { "smartLogin(bob, , " + Config.zoon + ", tok)", "addUserVariable(token, tok)",
			"smartJoinReconnectRoom(lobby)", "smartExtension(get_configuration_value, , )",
			"smartExtension(getting_started_guidance, type, select)", Coin,
			"smartExtension(lobby_events, lobby_type, 3)" }, Calls);
		Assert.True(Game.gamePlayModel.connectionNetWork && Game.gamePlayModel.loginNetWork);
		// Resuming as the same account, or with an empty message, only refreshes gold and sets
		// ResumeMode. gameNeedCoin is reset first so the change is seen.
		foreach (string same in new[] { "bob@tok", "" })
		{
			Calls.Clear();
			Game.gamePlayModel.gameNeedCoin = GameNeedCoin.Null;
			Run(Sfx + "onResume " + same);
			Assert.Equal(new[] { Coin }, Calls);
			Assert.Equal(GameNeedCoin.ResumeMode, Game.gamePlayModel.gameNeedCoin);
		}
		Host.Wait(1);
		Assert.NotNull(GameObject.Find("InitGame"));
	}

	[Fact]
	public void LostLoginTokenAndNetworkStopRequestsAndShowCannotConnect()
	{
		Login();
		Run(Sfx + "smartCallbackConnection false");
		Assert.False(Game.gamePlayModel.connectionNetWork);
		Run(Sfx + "smartCallbackLogin false", Sfx + "onResume");
		Assert.False(Game.gamePlayModel.loginNetWork);
		// With connection and login both false, nothing is sent and CannotConnect shows instead.
		Assert.Empty(Calls);
		Assert.True(Active("Notice/CannotConnect"));
		// Each pair is a reconnection event and the loginNetWork it must leave: RESUME sets it,
		// RETRY and LOST clear it.
		foreach (string[] step in new[] { new[] { "CONNECTION_RESUME", "True" }, new[] { "CONNECTION_RETRY", "False" },
			new[] { "CONNECTION_RESUME", "True" }, new[] { "CONNECTION_LOST", "False" }, new[] { "CONNECTION_RESUME", "True" } })
		{
			Run(Sfx + "smartCallbackReconnection " + step[0]);
			Assert.Equal(step[1], Game.gamePlayModel.loginNetWork.ToString());
		}
		// Hidden by hand so the next steps prove whether token validation shows it again.
		Obj("Notice/CannotConnect").SetActive(false);
		Run(Sfx + "smartCallbackValidation_token 1");
		Assert.True(Game.gamePlayModel.loginNetWork);
		Assert.False(Active("Notice/CannotConnect"));
		Run(Sfx + "smartCallbackValidation_token 0");
		Assert.False(Game.gamePlayModel.loginNetWork);
		Assert.True(Active("Notice/CannotConnect"));
		Run(Sfx + "smartCallbackReconnection CONNECTION_RESUME");
		Obj("Notice/CannotConnect").SetActive(false);
		// Without network, resume and the head button send nothing and show CannotConnect over the
		// home page. Reachability is restored at once so later steps run online.
		Application.internetReachability = NetworkReachability.NotReachable;
		Run(Sfx + "onResume", Btn + "Head_Button");
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.Empty(Calls);
		Assert.True(Active("Notice/CannotConnect") && Active("HomePageUI"));
		// The two room-name callbacks together give exactly one reconnect_on_loss request.
		Run(Sfx + "smartCallbackHasRoomName room5", Sfx + "smartCallbackHasRoomName");
		Assert.Equal(new[] { "smartExtension(reconnect_on_loss, , )" }, Calls);
	}

	[Fact]
	public void HomePageButtonsOpenNativePagesPanelsAndPlayerInfo()
	{
		Login();
		// With loginSp 1 the head button opens the native phone page. With 0, further down, it
		// opens PlayerInfo.
		Run(Sfx + "smartCallbackUserAttribute {\"loginSp\":\"1\"}");
		foreach (string b in new[] { "Gold", "Hongbao", "Community", "Team", "LuckDraw", "Personal", "Rank", "Head", "Exit" })
			Run(Btn + b + "_Button");
		Assert.Equal(new[] { "buyGoldToAPP()", "buyMyRedPacketAPP()", "buyCommunityToAPP()", "buyTeamToAPP()",
			"buyChouJiangAPP()", "buyMyToAPP()", "buyMyRankAPP()", "buySetPhone()", "OnFinsh()" }, Calls);
		Assert.True(Active("HomePageUI") && !Active("OtherUI/PlayerInfo"));
		Run(Btn + "Silver_Button");
		Assert.True(Active("HomePageUI/Silver_Explain"));
		Assert.False(Active("HomePageUI/Room") || Active("ScrollView/Room"));
		Run("click HomePageUI/Silver_Explain OnActive Close_Button");
		Assert.False(Active("HomePageUI/Silver_Explain"));
		Assert.True(Active("HomePageUI/Room") && Active("ScrollView/Room"));
		Run(Btn + "JiFen_Button");
		Assert.False(Active("HomePageUI/Room") || Active("ScrollView/Room"));
		Run(Btn + "MyRoom_Button");
		Assert.True(Active("HomePageUI/FriendPK") && !Active("HomePageUI/Message"));
		Run(Sfx + "smartCallbackUserAttribute {\"loginSp\":\"0\"}", Btn + "Head_Button");
		Assert.True(Active("OtherUI/PlayerInfo"));
		Assert.Same(Game.playerModel, Game.playerModelInfo);
		Assert.Equal(PageMode.HomePage, Game.gamePlayModel.playerInfo_before);
		// Shown again so the test proves the Integral button hides it.
		Obj("HomePageUI").SetActive(true);
		Run(Btn + "Integral_Button");
		Assert.True(Active("OtherUI/Spectator"));
		Assert.False(Active("HomePageUI"));
	}

	[Fact]
	public void ToastsShowInTurnAndWorldNoticesScrollThenTheNext()
	{
		// The two toasts queue: the first shows by 1.5 s and the second by 2.5 s, and by 4.5 s the
		// toast is hidden with the queue empty.
		Run(Sfx + "smartCallbackJoinPrivateRoom 0", Sfx + "smartCallbackjoinRoomError 0");
		Host.Wait(1.5f);
		Assert.Equal(StringConfig.joinPrivateRoomFail, Label("Toast"));
		// The toast background is glyphWidth per character plus 30. For example, 10 characters at
		// a glyph width of 8 give 110.
		Assert.Equal(Label("Toast").Length * UILabel.glyphWidth + 30, Obj("Toast/Sprite").GetComponent<UISprite>().width);
		Host.Wait(1);
		Assert.Equal(StringConfig.noRoom, Label("Toast"));
		Assert.True(Active("Toast"));
		Host.Wait(2);
		Assert.False(Active("Toast"));
		Assert.Empty(Game.toastString);
		Run(Sfx + "smartCallbackWorldNotice hello", Sfx + "smartCallbackWorldNotice second");
		Host.Wait(0.1f);
		Assert.True(Active("WorldNotice/Label"));
		Assert.Equal("hello", Label("WorldNotice/Label"));
		Host.Wait(2);
		// The label scrolls left and stays on the first notice while scrolling.
		float x = Obj("WorldNotice/Label").transform.localPosition.x;
		Assert.True(x < 370);
		Host.Wait(1);
		Assert.True(Obj("WorldNotice/Label").transform.localPosition.x < x);
		Assert.Equal("hello", Label("WorldNotice/Label"));
		// The next notice replaces the first only after it has scrolled by, and it is taken off
		// the list when shown.
		Host.Wait(4);
		Assert.Equal("second", Label("WorldNotice/Label"));
		Assert.True(Active("WorldNotice/Label"));
		Assert.Empty(Game.worldNoticeList);
		// With no notice left, the whole panel hides.
		Host.Wait(8);
		Assert.False(Active("WorldNotice"));
	}

	[Fact]
	public void IosKeyboardIsAskedAndItsTextFillsRoomNumberAndName()
	{
		Login();
		// Each field asks the keyboard with its own arguments.
		Run("click HomePageUI/Room OnActive InputRoomNum", "click HomePageUI/Room OnActive CreateRoom_Button", "click HomePageUI/CreateRoom OnActive Create/RoomName/RoomName_Input");
		Assert.True(Active("HomePageUI/CreateRoom/Create"));
		Assert.Equal(new[] { "IosOpenKey(6, 4)", "IosOpenKey(10, 0)" }, Calls);
		const string num = "HomePageUI/Room/SearchRoom/InputRoomNum/Label", name = "HomePageUI/CreateRoom/Create/RoomName/RoomName_Input/Label";
		// The received text fills both fields. An empty text puts back each field's default label.
		Run(Sfx + "ReceiveIosKey 123");
		Assert.Equal("123", Label(num));
		Assert.Equal("123", Label(name));
		Run(Sfx + "ReceiveIosKey");
		Assert.Equal(StringConfig.inputRoomName, Label(num));
		Assert.Equal("公平竞技，实力对决", Label(name));
	}
}
