/*
 * Drives the spectator's view of a match. Each enable restarts the table and clears the one-time
 * flags. Update then sends the player and room attribute requests once the network is logged in,
 * fills both player cards while downLoad is true, and refreshes both turn-timer bars about once a
 * second from the spectator player models in GameFactory. The back button sends a leave-room
 * request.
 */
using UnityEngine;

public class SpectatorGameUI : MonoBehaviour
{
	/// <summary>
	/// Cleared on enable; while it is true, Update tries to fill both cards every frame.
	/// </summary>
	public bool downLoad;
    /// <summary>
    /// Becomes true once the attribute requests are sent, so they go out once per enable; until
    /// then, each frame without a connection calls cannotConnect.
    /// </summary>
    private bool roomAttribute;

	private bool initMyDataBool;
	private bool initOtherDataBool;
 
	private GameObject match;

	/// <summary>
	/// Seconds until the next timer-bar refresh; it starts at 1 and is reset to 1 after each
	/// refresh.
	/// </summary>
	private float strikeTime = 1;

	void Start ()
	{
	
	}

	void OnEnable()
	{
		// reStart comes first, then the flags are cleared, so a re-enabled view reloads its cards
		// and resends its requests.
		GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().reStart();
		downLoad = false;
		roomAttribute = false;
		initMyDataBool = false;
		initOtherDataBool = false;

		match = gameObject.transform.FindChild("GameUI").FindChild("Match_Title").gameObject;
	}

	void Update()
	{
		if (!roomAttribute)
		{
			if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
			{
				roomAttribute = true;
				SmartFox.smartPlayerUserAttribute(GameFactory.GetInstance().mySpectatorsModel.roomNum);
				SmartFox.smartRoomAttribute(GameFactory.GetInstance().mySpectatorsModel.roomNum, "spectator_reconnectInfo");
			}
			else
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
			}
		}
		
		if (downLoad)
		{
			initMyData();
			initOtherData();
		}

		if (strikeTime <= 0)
		{
			strikeTime = 1;
			// Bar value is the player's remaining roundTime over the game's roundTime, for example
			// 15 of 30 gives 0.5; the float cast makes this a floating-point division.
			gameObject.transform.FindChild("GameUI").FindChild("Match_Title").FindChild("MyData").FindChild("TimeProgress").GetComponent<UIProgressBar>().value = (float)GameFactory.GetInstance().spectatorPlayerModel.roundTime / GameFactory.GetInstance().gamePlayModel.roundTime;
			gameObject.transform.FindChild("GameUI").FindChild("Match_Title").FindChild("OtherData").FindChild("TimeProgress").GetComponent<UIProgressBar>().value = (float)GameFactory.GetInstance().spectatorPlayerModelAnother.roundTime / GameFactory.GetInstance().gamePlayModel.roundTime;
		}
		else
		{
			strikeTime -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Same once-only card fill as GameUI.initMyData, but for spectatorPlayerModel and without
	/// setting any player type.
	/// </summary>
	public void initMyData()
	{
		if (GameFactory.GetInstance().spectatorPlayerModel.download && !initMyDataBool)
		{
			initMyDataBool = true;
			Transform tra = match.transform.FindChild("MyData");
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().spectatorPlayerModel,tra.FindChild("Head"));
			tra.FindChild("UserName").GetComponent<UILabel>().text = GameFactory.GetInstance().spectatorPlayerModel.playerName;

			if (GameFactory.GetInstance().spectatorPlayerModel.sort == 0)
			{
				tra.FindChild("Ball_Sort").gameObject.SetActive(false);
			}
			//是击球方的话
			if (GameFactory.GetInstance().gamePlayModel.changeUserCode.Equals(GameFactory.GetInstance().spectatorPlayerModel.uid))
			{
				tra.FindChild("TimeProgress").gameObject.SetActive(true);
			}
			else
			{
				tra.FindChild("TimeProgress").gameObject.SetActive(false);
			}
			tra.FindChild("TimeProgress").GetComponent<UIProgressBar>().value = 1;
		}
	}
	
	/// <summary>
	/// Same once-only fill for spectatorPlayerModelAnother, guarded by initOtherDataBool.
	/// </summary>
	public void initOtherData()
	{
		if (GameFactory.GetInstance().spectatorPlayerModelAnother.download && !initOtherDataBool)
		{
			initOtherDataBool = true;
			Transform tra = match.transform.FindChild("OtherData");
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().spectatorPlayerModelAnother,tra.FindChild("Head"));
			tra.FindChild("UserName").GetComponent<UILabel>().text = GameFactory.GetInstance().spectatorPlayerModelAnother.playerName;

			if (GameFactory.GetInstance().spectatorPlayerModelAnother.sort == 0)
			{
				tra.FindChild("Ball_Sort").gameObject.SetActive(false);
			}
			//是击球方的话
			if (GameFactory.GetInstance().gamePlayModel.changeUserCode.Equals(GameFactory.GetInstance().spectatorPlayerModelAnother.uid))
			{
				tra.FindChild("TimeProgress").gameObject.SetActive(true);
			}
			else
			{
				tra.FindChild("TimeProgress").gameObject.SetActive(false);
			}
			tra.FindChild("TimeProgress").GetComponent<UIProgressBar>().value = 1;
		}
	}

	public void OnActive(GameObject obj)
	{
		switch (obj.name)
		{
		case "Back_Button":
			if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
				// Shows the wait indicator and sends a leave-room request naming
				// mySpectatorsModel.roomNum; the view itself is not closed here.
				SmartFox.smartExtension("spectators_leave_room_events", "roomName", GameFactory.GetInstance().mySpectatorsModel.roomNum);
			}
			else
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
			}
			break;
		default:
			break;
		}
	}
}
