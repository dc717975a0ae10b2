/*
 * Checks what the match, game-over and win screens display, using short path constants and a small
 * JSON builder to keep callback commands compact. Start logs in, applies an optional profile
 * change, announces opponent uid 8 and a match, then clears the native-call log so each test
 * asserts only on calls it triggers. Labels reads several labels at once and returns null for any
 * inactive one, so one array comparison checks visibility and text together. Over always names uid
 * 7, the logged-in player, as winner; tests that need a loss send their own GameOver.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameScreenTests : GameTest
{
	/// <summary>
	/// F ends in smartCallback, so F + "GameOver" forms the full callback name; Gone is the
	/// disconnect-win text compared on the win screen.
	/// </summary>
	const string G = "GameUI/GameUI/", M = G + "Match_Title/", S = "GameoverUI/Success/", F = "send SmartFoxCallBack smartCallback", IR = "integral_room";
	const string U = "click GameUI UIActive ", B = "BuyToApp/BuyExpression", FB = G + "Free_Button", E = G + "Expression_Sprite/", Gone = "对手已断线,系统判定你获得胜利.";
	const string Send = "smartSendExpression(emoticon_send_events, smile, 8)", Smile = "click GameUI ExpressiOnClick GameUI/Expression/smile";
	const string MT = M + "MyData/TimeProgress", OT = M + "OtherData/TimeProgress", FS = G + "Free_Button/Free_Button_Sprite", HB = G + "HongBao_Random", C = "click GameoverUI/Success OnActive ";

	// {"k":"v",...} from "k=v ..."
	static string J(string pairs)
	{
		// Splits on spaces and drops empty pieces, so J("") is "{}" and J("a=1 b=2") is
		// {"a":"1","b":"2"}. Values may not hold spaces, and every '=' in a pair becomes a
		// key-value separator.
		return "{" + string.Join(",", pairs.Split(' ').Where(p => p != "").Select(p => "\"" + p.Replace("=", "\":\"") + "\"")) + "}";
	}

	// logged in, my profile updated, a match on
	static void Start(string striker = "7", string hb = "2.5", string type = IR, string me = "")
	{
		Login();
		Run(F + "UserAttribute " + J(me), F + "OtherUserAttribute " + J("uid=8 playerName=It"),
			F + "MatchResponse " + J("roomNumber=r1 gameMode=1 changeUserCode=" + striker + " random_hb=" + hb + " matchType=" + type), "wait 0.3");
		// Cleared last, after the 0.3 s wait, so calls made while the match opens are not counted.
		Calls.Clear();
	}

	static void Over(string fields) { Run(F + "GameOver " + J("winnerUsercode=7 " + fields)); }

	static string Sprite(string path) { return Obj(path).GetComponent<UISprite>().spriteName; }

	static string[] Labels(string root, params string[] paths)
	{
		return paths.Select(p => Active(root + p) ? Label(root + p) : null).ToArray();
	}

	[Fact]
	public void MatchScreenShowsStrikerHongBaoPlayersAndFreeBall()
	{
		// Scale is zeroed beforehand to show that a nonzero hb amount scales the hong bao panel
		// back to one.
		Obj(HB).transform.localScale = Vector3.zero;
		Start();
		// Expected in order: toast, hong bao amount 2.5, both names and a 0:0 score.
		Assert.Equal(new[] { StringConfig.firstStrike, "2.5", "Me", "It", "0:0" }, Labels("", "Toast", HB + "/RandomNum_Label", M + "MyData/UserName", M + "OtherData/UserName", M + "Score"));
		Assert.True(Active(MT) && !Active(OT) && Active(FB));
		Assert.Equal("", Sprite(FS));
		// XuanDing is hidden so the free-ball sprite animates; eight samples 0.1 s apart must
		// catch all three frames free_1, free_2 and free_3.
		Obj("XuanDing").SetActive(false);
		var seen = new HashSet<string>();
		for (int i = 0; i < 8; i++, Host.Wait(0.1f))
			seen.Add(Sprite(FS));
		Assert.Superset(new HashSet<string> { "free_1", "free_2", "free_3" }, seen);
		Assert.Equal(Vector3.one, Obj(HB).transform.localScale);
		// Tapping a ball shows the rotate stop button; three seconds later it and the hong bao
		// panel are gone.
		Run("tap Table/Ball_2", "wait 0.1");
		Assert.True(Active(G + "Rotate_Button/Stop"));
		Game.selectBallNum = 4;
		Host.Wait(3);
		Assert.False(Active(G + "Rotate_Button/Stop"));
		Assert.Equal(Vector3.zero, Obj(HB).transform.localScale);
	}

	[Fact]
	public void SecondStrikerHeadsHandsAndHint()
	{
		// Opponent strikes and hb is "0", so the second-strike toast shows and the hong bao panel
		// stays at zero scale.
		Start("8", "0");
		Assert.Equal(StringConfig.secondStrike, Label("Toast"));
		Assert.Equal(Vector3.zero, Obj(HB).transform.localScale);
		Run(U + "OtherHead_Button");
		Assert.True(Active("OtherUI/PlayerInfo") && !Active("GameUI/GameUI"));
		Assert.Equal("It", Game.playerModelInfo.playerName);
		Run(U + "MyHead_Button");
		Assert.Equal("Me", Game.playerModelInfo.playerName);
		// Player info remembers it was opened from the match screen.
		Assert.Equal(PageMode.GamePlay_Match, Game.gamePlayModel.playerInfo_before);
		Run("click GameUI leftHand");
		// Left hand puts the free-ball button at x 290 and right hand at -290, and the hand hints
		// swap with it; Get_Button then leaves the disconnection hints switched off.
		Assert.Equal(new Vector3(290, -480, 0), Obj(FB).transform.localPosition);
		Assert.True(Active("XuanDing/shou") && !Active("XuanDing/shou_L"));
		Run("click GameUI rightHand", U + "Get_Button");
		Assert.Equal(new Vector3(-290, -480, 0), Obj(FB).transform.localPosition);
		Assert.True(!Active("XuanDing/shou") && Active("XuanDing/shou_L") && !Obj(G + "DisconnectionHints").activeSelf);
	}

	[Fact]
	public void OwnRoomIsFreePlay()
	{
		Login();
		// Room 1007 is created by uid 7, so its row offers the self-join button, which opens free
		// play with the free title instead of the match title.
		Run(F + "RoomList [" + J("roomNumber=1007 roomType=integral_room uid=7") + "]", "wait 0.1", "tap ScrollView/Room/Grid/7/JoinSelfRoom_Button", "wait 0.3");
		Assert.True(Active(G + "Free_Title") && !Active(G + "Match_Title") && Active(FB));
		Assert.Equal("Me", Label(G + "Free_Title/MyData/UserName"));
		Run(U + "MyHeadFree_Button");
		Assert.True(Active("OtherUI/PlayerInfo") && Game.gamePlayModel.playerInfo_before == PageMode.GamePlay_Free);
	}

	[Fact]
	public void TurnsTimeAndScore()
	{
		Start();
		// The room attributes carry only the score here.
		Run(F + "ChangeStrikeUser 8", "wait 0.1", F + "CountTimeResponse " + J("uid=8 roundTime=15"),
			F + "RoomAttribute " + J("my_win=1 other_win=2"), "wait 0.1");
		Assert.Equal(PlayerType.Match, Game.playerType);
		Assert.True(!Active(MT) && Active(OT) && !Active(FB));
		// Opponent's timer gets 15 s of the 30 s round from Login, so its bar is at 15 / 30 = 0.5.
		// Meanwhile my timer and the free-ball button are hidden during the other's turn.
		Assert.Equal(0.5f, Obj(OT).GetComponent<UIProgressBar>().value);
		Assert.Equal("1:2", Label(M + "Score"));
	}

	[Fact]
	public void OpponentJoinsCreatedRoom()
	{
		Login();
		// gameUserName is sent with the user attribute after joining, as the expected call list
		// shows.
		Game.playerModel.gameUserName = "u7";
		Run(F + "CreateRoom 1007", "wait 0.3");
		Assert.Equal(StringConfig.roomName + "1007", Label(M + "WaitOther_Label"));
		Assert.False(Active(M + "OtherData") || Active("Toast"));
		Run(F + "JoinPrivateRoom 1007", "wait 0.1");
		// Priority attribute first, then the user attribute under the room number.
		Assert.Equal(new[] { "smartRoomAttribute(1007, priority)", "smartUserAttribute(1007, u7)" }, Calls);
		Run(F + "OtherUserAttribute " + J("uid=8 playerName=It"), F + "RoomAttribute " + J("changeUserCode=7"), "wait 0.2");
		// Since changeUserCode is 7, the creator-starts toast shows; 2.5 s later the toast hides.
		Assert.Equal(new[] { StringConfig.JoinCreateRoomMyStart, "It" }, Labels("", "Toast", M + "OtherData/UserName"));
		Host.Wait(2.5f);
		Assert.False(Active("Toast"));
	}

	[Fact]
	public void OwnedExpressionShownAndSent()
	{
		Start();
		Run(U + "Expression_Button");
		Assert.True(Active(G + "Expression"));
		// Set so that choosing a face sends it at once without asking whether it is owned.
		Game.expressionBool = true;
		Run(Smile);
		Assert.False(Active(G + "Expression"));
		Assert.Equal("smile", Sprite(E + "me"));
		Assert.Equal(new[] { Send }, Calls);
		var me = Obj(E + "me").transform;
		Host.Wait(0.3f);
		// The face grows in over about a second and is hidden again at zero scale by 3.3 s.
		Assert.InRange(me.localScale.x, 0.1f, 0.9f);
		Host.Wait(1);
		Assert.True(me.localScale.x >= 1);
		Host.Wait(2);
		Assert.Equal(Vector3.zero, me.localScale);
	}

	[Fact]
	public void UnownedExpressionAskedBoughtAndOthersShown()
	{
		Start();
		Obj(B).SetActive(false);
		// With expressionBool left false, choosing first asks availability, and reply 0 opens the
		// buy prompt.
		Run(Smile, F + "Expression 0");
		Assert.Equal(new[] { "smartExtension(emoticon_if_available_events, , )" }, Calls);
		Assert.True(Active(B));
		// A successful purchase hides the prompt, then shows and sends the face. That is why Send
		// appears twice below, once more from the later owned reply.
		Run(F + "BuyExpression 1");
		Assert.False(Active(B));
		Assert.Equal("smile", Sprite(E + "me"));
		Run(F + "Expression 1", F + "ShowExpression cry");
		Assert.Equal(new[] { Send, Send }, Calls.Skip(1));
		// A face sent by the opponent appears on the it sprite.
		Assert.Equal("cry", Sprite(E + "it"));
	}

	[Fact]
	public void WinScreenFollowAndShare()
	{
		Start();
		// Winner 7 with zhaqing, a three-win streak, online status 1 and champion uid 7 with value
		// 9. The expected screen shows Gone, the zhaqing text, +10 gold and +9 on the LeiZhu
		// label. The +10 is award_integral_free from Login for creation type 2.
		Over("zhaqing_GameOver=1 jieqing_GameOver=0 three_win_streak_GameOver=1 whether_online_status=1 champion_user=7 champion_jc_value=9 create_room_uname=7 create_expend_type=2");
		Assert.True(!Active("GameUI") && Active("GameoverUI/Success") && !Active("GameoverUI/Fail") && Active(S + "Three_Win"));
		Assert.Equal(new[] { "Me", "It", Gone, StringConfig.zhaqing, "+10", "+9" }, Labels(S, "MyHead/Label", "OtherHead/Label", "Tips_Label", "ZhaJieQing/Label", "Gold_Bg/Add_Label", "LeiZhu_Bg/Add_Label"));
		// Showing the result reports reveal type 1 and a follow query for uid 8 with 0; following
		// sends 1, and reply 1 hides the button.
		Assert.Equal(new[] { "smartExtension(if_reveal_result, type, 1)", "smartFollow(8, 0)" }, Calls);
		Run(C + "Follow_Button", F + "Follow 1", "wait 0.1");
		Assert.Equal("smartFollow(8, 1)", Calls[2]);
		Assert.False(Active(S + "Follow_Button"));
		var shot = Application.persistentDataPath + "/Screenshot.jpg";
		// Deleted first so the file read afterwards must come from the flaunt button; its first
		// two bytes must be the JPEG start marker FF D8.
		File.Delete(shot);
		Run(C + "Flaunt_Button", "wait 0.1");
		var jpeg = File.ReadAllBytes(shot);
		File.Delete(shot);
		Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg.Take(2));
		Assert.True(Active("GameoverUI/ShareMatch") && !Active("GameoverUI/GameoverBg"));
	}

	/// <summary>
	/// Rows trace rewards from the Login configuration. loginSp 1 and if_user_integral 1 each show
	/// their own tip and no gold. Type 2 gives +10, or +15 (award_integral_free_vip) for a VIP.
	/// Type 1 gives +30 (competition_integral_award_gold) plus the champion value. Creator and
	/// joiner are covered alike, and friend_pk shows no reward at all.
	/// </summary>
	[Theory]
	[InlineData(IR, "loginSp=1", "", null, null, "完善信息后才能获得积分哟~")]
	[InlineData(IR, "", "create_room_uname=7 create_expend_type=2 if_user_integral=1", null, null, "今日免费积分获取已达到上限,您可通过消耗金币参与继续获得积分")]
	[InlineData(IR, "if_vip=1", "create_room_uname=7 create_expend_type=2", "+15", null, null)]
	[InlineData(IR, "", "create_room_uname=7 create_expend_type=1 champion_user=7 champion_jc_value=4", "+30", "+4", null)]
	[InlineData(IR, "if_vip=1", "join_expend_type=2", "+15", null, null)]
	[InlineData(IR, "", "join_expend_type=1 champion_user=7 champion_jc_value=4", "+30", "+4", null)]
	[InlineData("friend_pk", "", "", null, null, null)]
	public void WinScreenRewards(string type, string me, string fields, string gold, string leiZhu, string tips)
	{
		// The profile fields are applied before the match, which uses hb "5" and the row's match
		// type.
		Start("7", "5", type, me);
		Over(fields);
		Assert.Equal(new[] { gold, leiZhu, tips }, Labels(S, "Gold_Bg/Add_Label", "LeiZhu_Bg/Add_Label", "LogSP_Tips_Label"));
	}

	[Fact]
	public void WinTipsBackHomeThenFailScreen()
	{
		Start();
		// Online status 2 also counts as the opponent leaving; jieqing shows its text and no
		// streak badge.
		Over("whether_online_status=2 zhaqing_GameOver=0 jieqing_GameOver=1 three_win_streak_GameOver=0");
		Assert.Equal(new[] { Gone, StringConfig.jieqing, null }, Labels(S, "Tips_Label", "ZhaJieQing/Label", "Three_Win"));
		// Back goes home and closes the game-over screen; a later game over reopens it.
		Run(C + "Back_Button");
		Assert.True(Active("HomePageUI") && !Active("GameoverUI"));
		// Status 0 leaves the tip empty; a winner of 8 shows the fail screen instead.
		Over("whether_online_status=0");
		Assert.Equal("", Label(S + "Tips_Label"));
		Run(F + "GameOver " + J("winnerUsercode=8"));
		Assert.True(Active("GameoverUI/Fail") && !Active("GameoverUI/Success"));
	}
}
