/*
 * Drives whole game flows through the host's text commands and reads the results back. A match is
 * started by feeding server callbacks. The phone is simulated by sending numeric readings and
 * angles to PhoneStrike. Results come from the factory's models, scene objects and the native-call
 * log. StartMatch builds on the base class Login, and Swing clears the cue ball's line direction
 * before each shot so its return value belongs to that shot alone. Many checks sit after waits,
 * because screens switch and timers run only as host time passes.
 */
using UnityEngine;
using Xunit;

/// <summary>Play again, novice course, phone as cue, sounds, reconnecting, mode choice.</summary>
public class GamePlayTests : GameTest
{
	/// <summary>
	/// Opponent uid 8 is announced before the match response, and striker picks which uid takes the
	/// first shot ("7" is the logged-in player); the 0.3 s wait lets the game screen come up.
	/// </summary>
	static void StartMatch(string striker)
	{
		Login();
		Run("send SmartFoxCallBack smartCallbackOtherUserAttribute {\"uid\":\"8\",\"playerName\":\"It\"}",
			"send SmartFoxCallBack smartCallbackMatchResponse {\"roomNumber\":\"r1\",\"gameMode\":\"1\",\"changeUserCode\":\"" + striker + "\",\"random_hb\":\"0\",\"matchType\":\"integral_room\"}");
		Host.Wait(0.3f);
	}

	/// <summary>
	/// The cue ball is key 0 in ballDic; the length of its line direction is the strike force the
	/// tests compare, and it stays zero until a swing fires.
	/// </summary>
	static Vector3 CueBall { get { return Game.ballDic[0].GetComponent<Ball>().ballModel.lineDirection; } }

	/// <summary>Aims at ball 5 (a tap, unless still aiming) for some seconds, then swings the phone.</summary>
	static float Swing(float aim, params string[] peak)
	{
		// Zeroed first so that a swing which fires nothing returns 0 rather than an earlier shot's
		// force.
		Game.ballDic[0].GetComponent<Ball>().ballModel.lineDirection = Vector3.zero;
		Run("tap Table/Ball_5");
		Host.Wait(aim);
		// The 9.8 readings before and after the peaks frame the swing; the cue test shows the
		// strike fires only when the reading comes back after a peak.
		Run("send PhoneStrike bleControl 9.8");
		foreach (string p in peak)
			Run("send PhoneStrike bleControl " + p);
		Run("send PhoneStrike bleControl 9.8");
		return CueBall.magnitude;
	}

	static void GameOver()
	{
		Run("send SmartFoxCallBack smartCallbackGameOver {\"winnerUsercode\":\"7\",\"zhaqing_GameOver\":\"0\"}");
		Host.Wait(0.2f);
	}

	[Fact]
	public void PlayAgainBringsTheGameBackWithTheWinnerStrikingAndOtherLeavingIsShown()
	{
		// Opponent strikes first here, yet after play again the game-over winner, uid 7, is
		// expected to strike.
		StartMatch("8");
		GameOver();
		Run("send SmartFoxCallBack smartCallbackAgainGame 1");
		Host.Wait(0.2f);
		Assert.True(Active("GameUI"));
		Assert.False(Active("GameoverUI"));
		// changeUserCode follows winnerUsercode from GameOver, not the striker of the previous
		// match.
		Assert.Equal("7", Game.gamePlayModel.changeUserCode);
		GameOver();
		// Reply 0 means the other player left: the other-exit notice replaces the waiting panel
		// and the game screen stays closed.
		Run("send SmartFoxCallBack smartCallbackAgainGame 0");
		Host.Wait(0.2f);
		Assert.True(Active("GameoverUI/OhterExitAgainGame"));
		Assert.False(Active("GameoverUI/WaitAgain"));
		Assert.False(Active("GameUI"));
	}

	[Fact]
	public void NoviceCourseIsShownAndItsPhoneStrikeEndsIt()
	{
		Login();
		// Reply 1 skips the course; only 0 opens it and hides the lobby panels.
		Run("send SmartFoxCallBack smartCallbackNoviceCourse 1");
		Assert.False(Game.isNovice);
		Assert.False(Active("NoviceCourse"));
		Run("send SmartFoxCallBack smartCallbackNoviceCourse 0");
		Assert.True(Active("NoviceCourse"));
		Assert.False(Active("HomePageUI"));
		Assert.False(Active("ScrollView/Room"));
		// Aiming 1.1 s with a peak of 11.8 is expected to give force 60 during the course.
		Assert.Equal(60, Swing(1.1f, "11.8"), 3);
		Assert.True(Game.isNovice);
		// isNovice stays set for a while after the strike; 2.5 s later the course closes, the
		// lobby returns and the guide update has been reported to the native layer.
		Host.Wait(2.5f);
		Assert.False(Game.isNovice);
		Assert.False(Active("NoviceCourse"));
		Assert.True(Active("HomePageUI") && Active("ScrollView/Room"));
		Assert.Contains("smartExtension(getting_started_guidance, type, update)", Calls);
	}

	[Fact]
	public void PhoneSwingStrikesTheCueBallAlongTheCue()
	{
		StartMatch("7");
		// Ball 5 is put one unit along +x from the cue ball, 90 degrees from forward, so the cue
		// yaw is that bearing plus the phone angle: 8 comes through the dead zone as 6, giving 96.
		Obj("Table/Ball_5").transform.position = Obj("Table/Ball_0").transform.position + new Vector3(1, 0, 0);
		Run("tap Table/Ball_5", "send PhoneStrike phoneDirection 8");
		Assert.True(Active("Cue"));
		Assert.Equal(PlayMode.StrikeBall, Game.playMode);
		Host.Wait(1.1f);
		Assert.Equal(96, Obj("Cue").transform.eulerAngles.y, 2);
		// A peak alone does not strike; force stays 0 until the next resting reading arrives.
		Run("send PhoneStrike bleControl 9.8", "send PhoneStrike bleControl 15");
		Assert.Equal(0, CueBall.magnitude);
		Run("send PhoneStrike bleControl 9.8");
		// Expected force points along the cue's 96 degree yaw; 3.2 is the multiple this test pins
		// for a peak of 15.
		Vector3 line = Quaternion.Euler(0, 96, 0) * Vector3.forward * Config.cueMaxForce * 3.2f;
		Assert.Equal(line.x, CueBall.x, 3);
		Assert.Equal(line.z, CueBall.z, 3);
		Assert.False(Active("Cue"));
		Assert.Equal(PlayMode.ChooseBall, Game.playMode);
		// After the strike the cue hides, play returns to choosing a ball, the cue-hit clip plays
		// on the cue ball and the pre-hit timer is back at 0.
		Assert.Contains("Sound clip=trigger_cue volume=1.00 playing", Run("show Table/Ball_0"));
		Assert.Equal(0, Game.beforeHitTime);
	}

	[Fact]
	public void PhoneSwingNeedsAPeakAboveTheCueTypesThresholdAfterAimingWithThePhone()
	{
		StartMatch("7");
		// Each line checks one gate. A peak of 12 is below the default cue's threshold, and two
		// peaks in one swing strike nothing. With useCue 1 a peak of 15 strikes nothing, and a
		// peak of 30 gives ten times the maximum force. A 0.5 s aim is too short, and clubType 1
		// rejects 13 but strikes with 14.
		Assert.Equal(0, Swing(1.1f, "12"));
		Assert.Equal(0, Swing(1.1f, "15", "15"));
		Game.useCue = 1;
		Assert.Equal(0, Swing(1.1f, "15"));
		Game.useCue = 0;
		Assert.Equal(Config.cueMaxForce * 10, Swing(1.1f, "30"), 4);
		Assert.Equal(0, Swing(0.5f, "15"));
		Game.clubType = 1;
		Assert.Equal(0, Swing(1.1f, "13"));
		Assert.Equal(Config.cueMaxForce * 1.2f, Swing(1.1f, "14"), 4);
	}

	[Fact]
	public void PhoneDirectionHasADeadZoneOffsetsAndIsClamped()
	{
		// The pairs trace the mapping: 1.5 and -2 fall in the dead zone and give 0. The values 3
		// and -6 move 2 toward zero, giving 1 and -4. The values 20 and -30 are clamped to 10 and
		// -10.
		string[] angles = { "1.5", "-2", "3", "-6", "20", "-30" };
		float[] expected = { 0, 0, 1, -4, 10, -10 };
		for (int i = 0; i < angles.Length; i++)
		{
			Run("send PhoneStrike phoneDirection " + angles[i]);
			Assert.Equal(expected[i], Game.phoneAngle, 4);
		}
	}

	[Fact]
	public void TheOthersCueIsShownAtTheCueBallAndTurnedAsSent()
	{
		StartMatch("8");
		Run("tap Table/Ball_5");
		Assert.False(Active("Cue"));
		// A payload of one value leaves the opponent's cue hidden; only three '@'-separated angles
		// x@y@z show it and set its rotation.
		Run("send SmartFoxCallBack SmartFoxCallBackClub 1");
		Assert.False(Active("Cue"));
		Run("send SmartFoxCallBack SmartFoxCallBackClub 10@45@0");
		Host.Wait(0.1f);
		Assert.True(Active("Cue"));
		// The cue is placed level with the cue ball along z.
		Assert.Equal(Obj("Table/Ball_0").transform.position.z, Obj("Cue").transform.position.z);
		Vector3 angles = Obj("Cue").transform.eulerAngles;
		Assert.Equal(10, angles.x, 2);
		Assert.Equal(45, angles.y, 2);
		Assert.Equal(0, angles.z, 2);
	}

	[Fact]
	public void BallSoundsPlayWithTheirVolumeUnlessSoundIsOff()
	{
		GameSound sound = Obj("Table/Ball_3/Sound").GetComponent<GameSound>();
		AudioSource audio = sound.GetComponent<AudioSource>();
		// Direction (0, 0.6, 0.8) has length 1; with it the ball-hit clip is expected at volume
		// 1/1.5, while the other three clips play at full volume.
		Game.ballDic[3].GetComponent<Ball>().ballModel.lineDirection = new Vector3(0, 0.6f, 0.8f);
		sound.StartBgm(SoundType.Trigger_Ball);
		Assert.Equal("trigger_ball", audio.clip.name);
		Assert.Equal(1 / 1.5f, audio.volume, 4);
		Assert.True(audio.isPlaying);
		SoundType[] types = { SoundType.Into_Hole, SoundType.Trigger_Cue, SoundType.Trigger_Edge };
		string[] clips = { "into_hole", "trigger_cue", "trigger_edge" };
		for (int i = 0; i < types.Length; i++)
		{
			sound.StartBgm(types[i]);
			Assert.Equal(clips[i], audio.clip.name);
			Assert.Equal(1, audio.volume);
		}
		sound.stopBgm();
		Assert.False(audio.isPlaying);
		// With the sound preference at 0 a new clip neither plays nor replaces the last one, which
		// stays trigger_edge.
		PlayerPrefs.SetInt("sound", 0);
		sound.StartBgm(SoundType.Into_Hole);
		Assert.False(audio.isPlaying);
		Assert.Equal("trigger_edge", audio.clip.name);
	}

	[Fact]
	public void LostInAGameResumesItAfterReconnecting()
	{
		StartMatch("7");
		Host.Wait(2.5f);
		// Ball 5 is moved so the final check shows the reconnect flow leaves the table as it was.
		Obj("Table/Ball_5").transform.position = Vector3.zero;
		// Token reply 0 marks a rejoin as pending. The following callbacks replay what a reconnect
		// receives: login, lobby join, room lookup, room join, coins, room attributes and opponent
		// info.
		Run("send SmartFoxCallBack smartCallbackValidation_token 0");
		Assert.True(Game.gamePlayModel.joinReconnectRoomBool);
		Run("send SmartFoxCallBack smartCallbackLogin true",
			"send SmartFoxCallBack smartCallbackRoomJoin lobby",
			"send SmartFoxCallBack smartCallbackHasRoomName",
			"send SmartFoxCallBack smartCallbackRoomJoin r1",
			"send SmartFoxCallBack smartCallbackServer {\"gold\":\"77\"}",
			"send SmartFoxCallBack smartCallbackRoomAttribute {\"changeUserCode\":\"8\",\"my_win\":\"1\",\"other_win\":\"2\"}",
			"send SmartFoxCallBack smartCallbackReconnectOtherInfo {\"uid\":\"8\",\"playerName\":\"It2\"}");
		Host.Wait(0.2f);
		// Each step is expected to have asked the native layer in turn: user room name, the
		// reconnect extension, database user info and the reconnect room attribute.
		Assert.Contains("smartUserRoomName(7)", Calls);
		Assert.Contains("smartExtension(reconnect_on_loss, , )", Calls);
		Assert.Contains("smartServer(get_db_user_Info, r1, userName, 7)", Calls);
		Assert.Contains("smartRoomAttribute(r1, reconnectInfo)", Calls);
		Assert.Equal("77", Game.playerModel.gold);
		Assert.True(Active("GameUI") && !Active("HomePageUI"));
		Assert.Equal("It2", Label("GameUI/GameUI/Match_Title/OtherData/UserName"));
		// Score shows my_win:other_win from the room attributes; no first-strike toast appears on
		// resuming, and the pending flag is cleared.
		Assert.Equal("1:2", Label("GameUI/GameUI/Match_Title/Score"));
		Assert.DoesNotContain(StringConfig.firstStrike, Game.toastString);
		Assert.Equal(0, Obj("Table/Ball_5").transform.position.z);
		Assert.False(Game.gamePlayModel.joinReconnectRoomBool);
	}

	[Fact]
	public void ModeCallbackBringsBackTheGameModeChoice()
	{
		Login();
		Run("send SmartFoxCallBack smartCallbackMode 1");
		// The waiting panel shows at once and gives way to the mode choice after 0.1 s.
		Assert.True(Active("HomePageUI/WaitPlayerSelect"));
		Host.Wait(0.1f);
		Assert.True(Active("HomePageUI/GameModeShow"));
		Assert.False(Active("HomePageUI/WaitPlayerSelect"));
	}
}
