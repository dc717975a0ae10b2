/*
 * Drives the in-game table HUD for a player. On first Start, and on each later re-enable, it
 * reactivates balls, shadows and the HUD, then picks a title panel and fills player cards from the
 * game mode string held in the shared GameFactory model. Update polls that shared model every
 * frame: it fills player cards once the striker's code arrives, refreshes the score label, toggles
 * the Rotate_Button Stop marker by cue-to-selected-ball distance, and shows or hides the free-ball
 * button by player type and play mode. The init flag keeps Start and OnEnable from both running
 * initGame on the first activation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameUI : MonoBehaviour
{
	//是否自由 mode 0 免费 
	private GameObject free;
	//匹配 mode Match=1 1VS1=3 车轮战=5
	private GameObject match; 
	
	/// <summary>
	/// 初始化接到数据库的数据
	/// </summary>
	public bool initMyDataBool;
	public bool initOtherDataBool;
	/// <summary>
	/// Set once a turn-order toast has been shown, either by initGame for ranked modes or by Update
	/// once changeUserCode arrives, so Update shows no second toast; initGame clears it for each
	/// new game.
	/// </summary>
	public bool initToast;
	
	[HideInInspector]
	/// <summary>
	/// 选中的表情
	/// </summary>
	public string expressionName;
	
	/// <summary>
	/// False until Start first runs initGame; OnEnable checks it because on the first activation
	/// OnEnable runs before Start, and without it initGame would run twice.
	/// </summary>
	private bool init;
	//表情panel
	[HideInInspector]
	public GameObject expression;
	/// <summary>
	/// Left (me) and right (it) sprite slots under Expression_Sprite that ShowExpression animates;
	/// they are looked up in Start, so ShowExpression needs Start to have run.
	/// </summary>
	private Transform expression_Me, expression_It;

	/// <summary>
	/// Seconds left before Update collapses the HongBao_Random panel to zero scale; initGame sets
	/// it to 3 when random_hb is positive.
	/// </summary>
	private float random_hb_time;

	void Start ()
	{
		if (!init)
		{
			init = true;
			initGame();
		}

		if (GameFactory.GetInstance().gameTest)
		{
			// While GameFactory's gameTest flag is set, the Strike_Button stays hidden on this
			// HUD.
			gameObject.transform.FindChild("GameUI").FindChild("Strike_Button").gameObject.SetActive(false);
		}

		expression = gameObject.transform.FindChild("GameUI").FindChild("Expression").gameObject;
		expression_Me = gameObject.transform.FindChild("GameUI").FindChild("Expression_Sprite").FindChild("me");
		expression_It = gameObject.transform.FindChild("GameUI").FindChild("Expression_Sprite").FindChild("it");
		// The expression picker starts closed; UIActive opens it for Expression_Button, and
		// ExpressiOnClick closes it after a pick.
		expression.SetActive(false);
	}

	void OnEnable ()
	{
		// Skipped on the very first enable, where init is still false and Start runs initGame
		// instead; on every later re-enable the HUD is reset here.
		if (init)
		{
			initGame();

			Line.instance.lookObj.transform.position = new Vector3(0.65F, 0.829f, 0);

			gameObject.transform.FindChild("GameUI").FindChild("BombBox").gameObject.SetActive(false);
			gameObject.transform.FindChild("GameUI").FindChild("BombBox").FindChild("SetUp_Sprite").gameObject.SetActive(false);

			// Puts Menu_Sprite on the same side as Menu_Button: x > 0 (rightHand sets 290) gives
			// 486, otherwise -486, matching the positions leftHand and rightHand use.
			gameObject.transform.FindChild("GameUI").FindChild("Menu_Sprite").localPosition = new Vector3(gameObject.transform.FindChild("GameUI").FindChild("Menu_Button").localPosition.x > 0 ? 486 : -486, -554, 0);
			gameObject.transform.FindChild("GameUI").FindChild("Menu_Button").gameObject.SetActive(true);
			gameObject.transform.FindChild("GameUI").FindChild("BackHomePage_Button").gameObject.SetActive(false);

			gameObject.transform.FindChild("GameUI").FindChild("Rotate_Button").gameObject.SetActive(true);
			gameObject.transform.FindChild("GameUI").FindChild("LookDown_Button").gameObject.SetActive(true);
			gameObject.transform.FindChild("GameUI").FindChild("ReadHit_Button").gameObject.SetActive(false);
			gameObject.transform.FindChild("GameUI").FindChild("Expression_Button").gameObject.SetActive(true);

			gameObject.transform.FindChild("GameUI").FindChild("Prompt_Sprite").gameObject.SetActive(false);

			gameObject.transform.FindChild("GameUI").FindChild("Rotate_Sprite").transform.localScale = Vector3.zero;

			// Clears isReadHit and turns the table back to the ZhengMian direction, so a new game
			// starts from the front view.
			GameFactory.GetInstance().isReadHit = false;
			InitGame.instance.tableDir = BallTableDirection.ZhengMian;

			GameFactory.GetInstance().xuanDingObj.transform.eulerAngles = new Vector3(0, 0, 0);
		}
	}

	void initGame()
	{
		GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").gameObject.SetActive(true);

		// Balls in ballDic and ballDicRemove, and every ball shadow, are reactivated so the new
		// game starts with all of them shown.
		foreach (GameObject obj in GameFactory.GetInstance().ballDic.Values)
		{
			if (!obj.activeSelf)
			{
				obj.SetActive(true);
			}
		}

		foreach (GameObject obj in GameFactory.GetInstance().ballDicRemove.Values)
		{
			if (!obj.activeSelf)
			{
				obj.SetActive(true);
			}
		}

		for (int i = 0; i < GameFactory.GetInstance().ballShadowList.Count; i++)
		{
			if (!GameFactory.GetInstance().ballShadowList[i].activeSelf)
			{
				GameFactory.GetInstance().ballShadowList[i].SetActive(true);
			}
		}

		// When xuanDingObj is inactive, ball 0's rotation is reset to cueBallStartRota.
		if (!GameFactory.GetInstance().xuanDingObj.activeSelf)
		{
			GameFactory.GetInstance().ballDic[0].transform.eulerAngles = GameFactory.GetInstance().cueBallStartRota;
		}

		// Per-game flags are cleared so that initMyData, initOtherData and the start toast can run
		// again for this game.
		initMyDataBool = false;
		initOtherDataBool = false;
		initToast = false;

		// Nothing below runs when there is no gamePlayModel or gameMode is empty; in that case
		// free and match are not looked up.
		if (GameFactory.GetInstance().gamePlayModel != null && !GameFactory.GetInstance().gamePlayModel.gameMode.Equals(string.Empty))
		{
			free = GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").FindChild("Free_Title").gameObject;
			match = GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").FindChild("Match_Title").gameObject;

			// Mode "0" shows the Free_Title panel with only the local card.
			if (GameFactory.GetInstance().gamePlayModel.gameMode.Equals("0"))
			{
				free.SetActive(true);
				match.SetActive(false);
				initMyFreeData();
			}
			else if (GameFactory.GetInstance().gamePlayModel.gameMode.Equals("CreateRoom"))
			{
				// Room creator: clears createRoomBool and becomes PlayerType.Free with
				// Change.LineFreeBall. It shows the match panel with WaitOther_Label reading
				// StringConfig.roomName followed by the user code, and hides the opponent card
				// until initOtherData fills it.
				GameFactory.GetInstance().gamePlayModel.createRoomBool = false;
				GameFactory.GetInstance().playerType = PlayerType.Free;
				GameFactory.GetInstance().change = Change.LineFreeBall;
				free.SetActive(false);
				match.SetActive(true);
				match.transform.FindChild("WaitOther_Label").gameObject.SetActive(true);
				match.transform.FindChild("WaitOther_Label").GetComponent<UILabel>().text = StringConfig.roomName + GameFactory.GetInstance().playerModel.userCode;
				match.transform.FindChild("OtherData").gameObject.SetActive(false);
				initMyDataWait();
			}
			else if (GameFactory.GetInstance().gamePlayModel.gameMode.Equals("JoinRoom"))
			{
				free.SetActive(false);
				match.SetActive(true);
				// JoinRoom shows only the local card in its waiting form; Update fills both cards
				// once changeUserCode is set.
				initMyDataWait();
			}
			//"5" 5局3胜的车轮战
			else if (GameFactory.GetInstance().gamePlayModel.gameMode.Equals("1") || GameFactory.GetInstance().gamePlayModel.gameMode.Equals("3") || GameFactory.GetInstance().gamePlayModel.gameMode.Equals("5"))
			{
				// Ranked modes "1", "3" and "5": on a fresh join (not a reconnect), a toast says
				// whether this player strikes first by comparing changeUserCode with the local
				// uid, and initToast stops Update from toasting again.
				if (!GameFactory.GetInstance().gamePlayModel.joinReconnectRoomBool)
				{
					initToast = true;
					if (GameFactory.GetInstance().gamePlayModel.changeUserCode.Equals(GameFactory.GetInstance().playerModel.uid))
					{
						GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.firstStrike);
					}
					else
					{
						GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.secondStrike);
					}

					// When random_hb is positive, its value goes into RandomNum_Label, the panel
					// tweens to full scale over 0.5 s, and random_hb_time gives it 3 s before
					// Update hides it; otherwise the panel is collapsed at once.
					if (GameFactory.GetInstance().gamePlayModel.random_hb > 0)
					{
						gameObject.transform.FindChild("GameUI").FindChild("HongBao_Random").FindChild("RandomNum_Label").GetComponent<UILabel>().text = GameFactory.GetInstance().gamePlayModel.random_hb + string.Empty;
						TweenScale.Begin(gameObject.transform.FindChild("GameUI").FindChild("HongBao_Random").gameObject, 0.5f, new Vector3(1, 1, 1));
						random_hb_time = 3;
					}
					else
					{
						gameObject.transform.FindChild("GameUI").FindChild("HongBao_Random").localScale = new Vector3(0, 0, 0);
					}
				}

				free.SetActive(false);
				match.SetActive(true);
				match.transform.FindChild("WaitOther_Label").gameObject.SetActive(false);
				match.transform.FindChild("OtherData").gameObject.SetActive(true);
				// Both cards are attempted now, but each fills only if its player's download flag
				// is already set; otherwise Update retries every frame.
				initMyData();
				initOtherData();
			}

			// reStart runs only on a fresh join; a reconnect keeps the current table.
			if (!GameFactory.GetInstance().gamePlayModel.joinReconnectRoomBool)
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().reStart();
			}

			// Cleared only after initMyData has read it, so a reconnecting batter keeps its
			// current Change value, and the next initGame restarts the table normally.
			if (GameFactory.GetInstance().gamePlayModel.joinReconnectRoomBool)
			{
				GameFactory.GetInstance().gamePlayModel.joinReconnectRoomBool = false;
			}
		}
	}

	/// <summary>
	/// Fills the free panel's MyData card with head and name only if playerModel.download is
	/// already set; Update never retries this one.
	/// </summary>
	private void initMyFreeData()
	{
		if (GameFactory.GetInstance().playerModel.download)
		{
			Transform tra = free.transform.FindChild("MyData");
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().playerModel,tra.FindChild("Head"));
			tra.FindChild("UserName").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.playerName;
		}
	}

	/// <summary>
	/// Waiting form of the local card: head and name are shown, Ball_Sort and TimeProgress are
	/// hidden, and initMyDataBool stays false so initMyData can later fill the card fully.
	/// </summary>
	private void initMyDataWait()
	{
		if (GameFactory.GetInstance().playerModel.download)
		{
			match.transform.FindChild("MyData").gameObject.SetActive(true);
			Transform tra = match.transform.FindChild("MyData");
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().playerModel, tra.FindChild("Head"));
			tra.FindChild("UserName").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.playerName;
			tra.FindChild("Ball_Sort").gameObject.SetActive(false);
			tra.FindChild("TimeProgress").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Fills the local match card at most once per initGame, guarded by initMyDataBool, and only
	/// after playerModel.download is set; Update calls it every frame while changeUserCode is
	/// non-empty, so a late download still gets shown.
	/// </summary>
	public void initMyData()
	{
		if (GameFactory.GetInstance().playerModel.download && !initMyDataBool)
		{
			initMyDataBool = true;

			match.transform.FindChild("MyData").gameObject.SetActive(true);
			//下载Head
			Transform tra = match.transform.FindChild("MyData");
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().playerModel, tra.FindChild("Head"));
			tra.FindChild("UserName").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.playerName;

			// A sort of 0 hides Ball_Sort; any other value leaves it as it is.
			if (GameFactory.GetInstance().playerModel.sort == 0)
			{
				tra.FindChild("Ball_Sort").gameObject.SetActive(false);
			}
			//是击球方的话
			if (GameFactory.GetInstance().gamePlayModel.changeUserCode.Equals(GameFactory.GetInstance().playerModel.uid))
			{
				tra.FindChild("TimeProgress").gameObject.SetActive(true);
				GameFactory.GetInstance().playerType = PlayerType.Batter;
				if (!GameFactory.GetInstance().gamePlayModel.joinReconnectRoomBool)
				{
					GameFactory.GetInstance().change = Change.LineFreeBall;
				}
			}
			else
			{
				tra.FindChild("TimeProgress").gameObject.SetActive(false);
				// The other side becomes Match, which Update treats as neither Batter nor Free, so
				// the free-ball button stays hidden for it.
				GameFactory.GetInstance().playerType = PlayerType.Match;
			}
			// The timer bar starts full (1), whether it is shown or hidden.
			tra.FindChild("TimeProgress").GetComponent<UIProgressBar>().value = 1;
		}
	}

	/// <summary>
	/// Same once-only pattern as initMyData, for playerModelAnother and guarded by
	/// initOtherDataBool; it also swaps the waiting label for the opponent card and sets no player
	/// type.
	/// </summary>
	public void initOtherData()
	{
		if (GameFactory.GetInstance().playerModelAnother.download && !initOtherDataBool)
		{
			initOtherDataBool = true;

			match.transform.FindChild("WaitOther_Label").gameObject.SetActive(false);
			match.transform.FindChild("OtherData").gameObject.SetActive(true);
			Transform tra = match.transform.FindChild("OtherData");
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().playerModelAnother, tra.FindChild("Head"));
			tra.FindChild("UserName").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModelAnother.playerName;

			if (GameFactory.GetInstance().playerModelAnother.sort == 0)
			{
				tra.FindChild("Ball_Sort").gameObject.SetActive(false);
			}
			//是击球方的话
			if (GameFactory.GetInstance().gamePlayModel.changeUserCode.Equals(GameFactory.GetInstance().playerModelAnother.uid))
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

	void Update()
	{
		// Outside mode "0", a lost network login calls cannotConnect every frame until
		// loginNetWork is set again.
		if (!GameFactory.GetInstance().gamePlayModel.loginNetWork && !GameFactory.GetInstance().gamePlayModel.gameMode.Equals("0"))
		{
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
		}
		// roomStatusBool is a one-shot request: it is cleared first, then room and user attributes
		// are requested and the table restarts.
		if (GameFactory.GetInstance().gamePlayModel.roomStatusBool)
		{
			GameFactory.GetInstance().gamePlayModel.roomStatusBool = false;
			SmartFox.smartRoomAttribute(GameFactory.GetInstance().roomModel.roomNumber, "priority");
			SmartFox.smartUserAttribute(GameFactory.GetInstance().roomModel.roomNumber, GameFactory.GetInstance().playerModel.gameUserName);
			GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().reStart();
		}

		// changeUserCode becomes non-empty once the first striker is known; for created or joined
		// rooms this is where the start toast appears, and the two init calls retry every frame
		// until each card is filled.
		if (!GameFactory.GetInstance().gamePlayModel.changeUserCode.Equals(string.Empty))
		{
			if (!initToast)
			{
				initToast = true;
				if (GameFactory.GetInstance().gamePlayModel.changeUserCode.Equals(GameFactory.GetInstance().playerModel.uid))
				{
					GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.JoinCreateRoomMyStart);
				}
				else
				{
					GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.JoinCreateRoomOtherStart);
				}
			}
			initMyData();
			initOtherData();
		}

		// The score is rewritten every frame as my_win:other_win; for example, 2 and 1 give "2:1".
		GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").FindChild("Match_Title").FindChild("Score").GetComponent<UILabel>().text = GameFactory.GetInstance().gamePlayModel.my_win + ":" + GameFactory.GetInstance().gamePlayModel.other_win;

		// With the cue shown and a ball selected (selectBallNum not -1), jiasaiBool turns false
		// when the selected ball's centre is within three ball diameters of ball 0. For example,
		// with ballDiameter 0.1, a distance of 0.25 gives false and 0.35 gives true; in every
		// other case it is true.
		if (GameFactory.GetInstance().cueObj.activeSelf && GameFactory.GetInstance().selectBallNum != -1)
		{
			Vector3 aVector3 = GameFactory.GetInstance().ballDic[GameFactory.GetInstance().selectBallNum].transform.position;
			Vector3 bVector3 = GameFactory.GetInstance().ballDic[0].transform.position;
			float distance = (aVector3 - bVector3).magnitude;

			if (distance < Config.ballDiameter * 3)
			{
				GameFactory.GetInstance().gamePlayModel.jiasaiBool = false;
			}
			else
			{
				GameFactory.GetInstance().gamePlayModel.jiasaiBool = true;
			}
		}
		else
		{
			GameFactory.GetInstance().gamePlayModel.jiasaiBool = true;
		}

		// The Stop marker on Rotate_Button is shown exactly when jiasaiBool is false.
		if (GameFactory.GetInstance().gamePlayModel.jiasaiBool)
		{
			gameObject.transform.FindChild("GameUI").FindChild("Rotate_Button").FindChild("Stop").gameObject.SetActive(false);
		}
		else
		{
			gameObject.transform.FindChild("GameUI").FindChild("Rotate_Button").FindChild("Stop").gameObject.SetActive(true);
		}

		// A Batter sees the free-ball button in ChooseBall with Change FreeBall or LineFreeBall;
		// its sprite animates while xuanDingObj is inactive and is still once it is active. In
		// ChooseBall with any other Change, the button is left as it was; a Free player sees it in
		// ChooseBall; all others never see it.
		if (GameFactory.GetInstance().playerType == PlayerType.Batter)
		{
			if (GameFactory.GetInstance().playMode == PlayMode.ChooseBall)
			{
				if (GameFactory.GetInstance().change == Change.FreeBall || GameFactory.GetInstance().change == Change.LineFreeBall)
				{
					if (GameFactory.GetInstance().xuanDingObj.activeSelf)
					{
						OnClick.instance.free_Button.SetActive(true);
						OnClick.instance.free_Button.transform.FindChild("Free_Button_Sprite").GetComponent<AnimationSprite>().isPlay = false;
					}
					else
					{
						OnClick.instance.free_Button.SetActive(true);
						OnClick.instance.free_Button.transform.FindChild("Free_Button_Sprite").GetComponent<AnimationSprite>().isPlay = true;
					}
				}
			}
			else
			{
				OnClick.instance.free_Button.SetActive(false);
			}
		}
		else if (GameFactory.GetInstance().playerType == PlayerType.Free)
		{
			if (GameFactory.GetInstance().playMode == PlayMode.ChooseBall)
			{
				OnClick.instance.free_Button.SetActive(true);
			}
			else
			{
				OnClick.instance.free_Button.SetActive(false);
			}
		}
		else
		{
			OnClick.instance.free_Button.SetActive(false);
		}

		// Counts the random_hb display time down; once it reaches zero or below, an active
		// HongBao_Random panel is collapsed to zero scale every frame.
		if (random_hb_time > 0)
		{
			random_hb_time -= Time.deltaTime;
		}
		else
		{
			if (gameObject.transform.FindChild("GameUI").FindChild("HongBao_Random").gameObject.activeSelf)
			{
				gameObject.transform.FindChild("GameUI").FindChild("HongBao_Random").localScale = new Vector3(0, 0, 0);
			}
		}
	}

	#region UIActive()
	/// <summary>
	/// Dispatches button clicks by the clicked object's name; names not listed do nothing.
	/// </summary>
	public void UIActive(GameObject obj)
	{
		switch (obj.name)
		{
		case "MyHead_Button":
			// Head buttons need both a live network and loginNetWork. They store the player to
			// show in playerModelInfo, open PlayerInfo and record the page to return to
			// (GamePlay_Match for match heads, GamePlay_Free for the free head) before hiding this
			// HUD.
			if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
			{
				GameFactory.GetInstance().playerModelInfo = GameFactory.GetInstance().playerModel;
				GameFactory.GetInstance().otherUI.SetActive(true);
				GameFactory.GetInstance().otherUI.transform.FindChild("PlayerInfo").gameObject.SetActive(true);
				GameFactory.GetInstance().gamePlayModel.playerInfo_before = PageMode.GamePlay_Match;
				GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").gameObject.SetActive(false);
			}
			else
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
			}
			break;
		case "OtherHead_Button":
			if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
			{
				GameFactory.GetInstance().playerModelInfo = GameFactory.GetInstance().playerModelAnother;
				GameFactory.GetInstance().otherUI.SetActive(true);
				GameFactory.GetInstance().otherUI.transform.FindChild("PlayerInfo").gameObject.SetActive(true);
				GameFactory.GetInstance().gamePlayModel.playerInfo_before = PageMode.GamePlay_Match;
				GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").gameObject.SetActive(false);
			}
			else
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
			}
			break;
		case "MyHeadFree_Button":
			if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
			{
				GameFactory.GetInstance().playerModelInfo = GameFactory.GetInstance().playerModel;
				GameFactory.GetInstance().otherUI.SetActive(true);
				GameFactory.GetInstance().otherUI.transform.FindChild("PlayerInfo").gameObject.SetActive(true);
				GameFactory.GetInstance().gamePlayModel.playerInfo_before = PageMode.GamePlay_Free;
				GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").gameObject.SetActive(false);
			}
			else
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
			}

			break;
		case "Expression_Button":
			expression.SetActive(true);
			break;
		case "Get_Button":
			// Get_Button only dismisses the DisconnectionHints panel.
			gameObject.transform.FindChild("GameUI").FindChild("DisconnectionHints").gameObject.SetActive(false);
			break;
		default:
			break;
		}
	}
	#endregion

	/// <summary>
	/// Remembers the chosen expression by the clicked object's name. If expressionBool is set, it
	/// is shown on the left slot and sent to the opponent's uid; if not, only an availability
	/// request goes out and nothing is shown yet. Either way the picker closes.
	/// </summary>
	public void ExpressiOnClick(GameObject _obj)
	{
		expressionName = _obj.name;
		if (GameFactory.GetInstance().expressionBool)
		{
			// Started before the connection check and without waiting for the send, so the local
			// display still plays when cannotConnect is shown.
			StartCoroutine(ShowExpression(true, expressionName));
			if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
				SmartFox.smartSendExpression("emoticon_send_events", GameFactory.GetInstance().gameUI.GetComponent<GameUI>().expressionName, GameFactory.GetInstance().playerModelAnother.uid);
			}
			else
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
			}
		}
		else
		{
			if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
				SmartFox.smartExtension("emoticon_if_available_events", string.Empty, string.Empty);
			}
			else
			{
				GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
			}
		}
		expression.SetActive(false);
	}

	public void showBuyExpression()
	{
		GameFactory.GetInstance().buyToApp.transform.FindChild("BuyExpression").gameObject.SetActive(true);
	}
	
	/// <summary>
	/// 是自己的话就在左边显示表情 不是就在右边显示表情
	/// </summary>
	public IEnumerator ShowExpression(bool _isMe, string _expresssionName)
	{
		// Fade-in: i takes 0, 0.1, 0.2 and so on up to about 1.0 (float rounding decides whether a
		// 1.1 step also runs), scale and alpha follow i every 0.05 s, and the sprite is held for 2
		// s, then hidden by zero scale and zero alpha.
		if (_isMe)
		{
			expression_Me.GetComponent<UISprite>().spriteName = _expresssionName;
			for (float i = 0F; i <= 1.1F; i += 0.1f)
			{
				expression_Me.localScale = new Vector3(i, i, i);
				expression_Me.GetComponent<UISprite>().color = new Color(1,1,1,i);
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(2);
			expression_Me.localScale = Vector3.zero;
			expression_Me.GetComponent<UISprite>().color = new Color(1,1,1,0);
		}
		else
		{
			expression_It.GetComponent<UISprite>().spriteName = _expresssionName;
			for (float i = 0F; i <= 1.1F; i += 0.1f)
			{
				expression_It.localScale = new Vector3(i, i, i);
				expression_It.GetComponent<UISprite>().color = new Color(1,1,1,i);
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(2);
			expression_It.localScale = Vector3.zero;
			expression_It.GetComponent<UISprite>().color = new Color(1,1,1,0);
		}
	}

	#region  左右手
	/// <summary>
	/// Mirrors the bottom controls for left-handed play. Menu_Button goes to x -290, so OnEnable's
	/// x &gt; 0 test later puts Menu_Sprite at -486, and the shou hand on xuanDingObj is shown
	/// instead of shou_L.
	/// </summary>
	public void leftHand()
	{
		gameObject.transform.FindChild("GameUI").FindChild("BackHomePage_Button").localPosition = new Vector3(-290, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("BackHomePage_Button").eulerAngles = new Vector3(0, 180, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Expression_Button").localPosition = new Vector3(290, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Rotate_Button").localPosition = new Vector3(160, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Menu_Button").localPosition = new Vector3(-290, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Menu_Sprite").localPosition = new Vector3(-486, -554, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Free_Button").localPosition = new Vector3(290, -480, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Prompt_Sprite").FindChild("Label").localPosition = new Vector3(90, -7, 0);


		GameFactory.GetInstance().xuanDingObj.transform.FindChild("shou").gameObject.SetActive(true);
		GameFactory.GetInstance().xuanDingObj.transform.FindChild("shou_L").gameObject.SetActive(false);
	}

	/// <summary>
	/// Right-handed mirror of leftHand: the x positions are negated, so Menu_Button at 290 makes
	/// OnEnable pick 486. BackHomePage_Button is unflipped, the Prompt label moves to -61, and
	/// shou_L is shown instead of shou.
	/// </summary>
	public void rightHand()
	{
		gameObject.transform.FindChild("GameUI").FindChild("BackHomePage_Button").localPosition = new Vector3(290, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("BackHomePage_Button").eulerAngles = new Vector3(0, 0, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Expression_Button").localPosition = new Vector3(-290, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Rotate_Button").localPosition = new Vector3(-160, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Menu_Button").localPosition = new Vector3(290, -594, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Menu_Sprite").localPosition = new Vector3(486, -554, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Free_Button").localPosition = new Vector3(-290, -480, 0);
		gameObject.transform.FindChild("GameUI").FindChild("Prompt_Sprite").FindChild("Label").localPosition = new Vector3(-61, -7, 0);


		GameFactory.GetInstance().xuanDingObj.transform.FindChild("shou").gameObject.SetActive(false);
		GameFactory.GetInstance().xuanDingObj.transform.FindChild("shou_L").gameObject.SetActive(true);
	}
	#endregion
}
