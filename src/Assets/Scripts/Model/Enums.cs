/// <summary>
/// Declares the value sets the models use, such as MatchType in RoomModel and GamePlayModel. No
/// member has an explicit number, so each one's value is its position counting from 0.
/// </summary>
public enum MatchType { friend_pk, integral_room, hb_room, activity_room }

/// <summary>
/// Its default value, 0, is Null.
/// </summary>
public enum GameNeedCoin { Null, LoginMode, ResumeMode, GoldMode1, SilverMode1, HongBaoMode, Integral_Gold_Room, Integral_Free_Room, PK_1 }

public enum UseCoinButton { Login_Button, GoldGame_Button, SilverGame_Button, HongBaoGame_Button, CreateRoom_Button, JoinRoom_Botton }

public enum PlayerType { Free, Batter, Match }

public enum PlayMode { ChooseBall, StrikeBall }

public enum Change { LineFreeBall, FreeBall }

public enum PageMode { HomePage, GamePlay_Match, GamePlay_Free }

public enum SoundType { Into_Hole, Trigger_Ball, Trigger_Cue, Trigger_Edge }

public enum SmartFoxType { reconnectInfo }

public enum BallTableDirection { ZhengMian }

public enum NoviceCourseType { Eleventh }
