/*
 * Drives the match-result panel: when it is enabled it notifies the SmartFox server, fills in both
 * players' heads and names, and shows or hides the tip labels and reward panels (Gold_Bg,
 * LeiZhu_Bg, LogSP_Tips_Label) from fields on GameFactory's playerModel and gamePlayModel.
 * OnActive routes button clicks by the clicked object's name, to take a full-screen screenshot,
 * send a follow request or return to the home page. Update polls gamePlayModel.followSuccess and
 * hides the follow button once it is set, while OnEnable shows that button again each time the
 * panel opens. The screenshot coroutine stores the JPG path and texture on GameFactory, then swaps
 * to the ShareMatch view.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SuccessUI : MonoBehaviour {
		/// <summary>
		/// The three cases depend on the scene's button names matching these strings exactly; a
		/// click from an object with any other name does nothing.
		/// </summary>
		public void OnActive(GameObject obj){
			switch(obj.name){
					case "Flaunt_Button":
					// The rect starts at (0,0) and spans the whole screen, so at 1920x1080 both
					// the texture and the area read back are 1920 by 1080 pixels.
					CaptureScreenshot( new Rect(0f , 0f , Screen.width , Screen.height ) );
					
					break;
				case "Follow_Button":
				// The follow request goes out only when the network is available and the
				// loginNetWork flag is set; otherwise InitGame's cannotConnect is called instead.
				// The button stays visible until Update sees followSuccess.
				if(GameStatus.NetWorkStatus()&&GameFactory.GetInstance().gamePlayModel.loginNetWork){
					SmartFox.smartFollow(GameFactory.GetInstance().playerModelAnother.uid,"1");
					
				}else{
						GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
				}
					break;
				case "Back_Button":
					// Unlike the follow case, going back sends no server message and only switches
					// which top-level UI object is active.
					GameFactory.GetInstance().homePageUI.SetActive(true);
					GameFactory.GetInstance().gameoverUI.SetActive(false);
					break;
			}
			
			
		}
		
		/// <summary>
		/// Runs every time the panel becomes active, so every label and panel below is rewritten on
		/// each showing rather than once.
		/// </summary>
		void OnEnable(){
			if( GameStatus.NetWorkStatus ()&&GameFactory.GetInstance().gamePlayModel.loginNetWork ){
				SmartFox.smartExtension("if_reveal_result","type","1");
			}
		if( GameStatus.NetWorkStatus ()&&GameFactory.GetInstance().gamePlayModel.loginNetWork ){
			// The guard is the same as the one just above, so either both server calls are made or
			// neither is. This follow call passes "0", where the Follow_Button click passes "1".
			SmartFox.smartFollow(GameFactory.GetInstance().playerModelAnother.uid,"0");
			
		}
		//我的头像
		GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().playerModel,gameObject.transform.FindChild("MyHead"));
		// The local player's head and name come from playerModel and the opponent's from
		// playerModelAnother. The lookups go by child name, so renaming MyHead, OtherHead or their
		// Label children in the hierarchy breaks them.
		gameObject.transform.FindChild("MyHead").FindChild("Label").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModel.playerName;
			//对方头像
		GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().loadHead(GameFactory.GetInstance().playerModelAnother,gameObject.transform.FindChild("OtherHead"));
		gameObject.transform.FindChild("OtherHead").FindChild("Label").GetComponent<UILabel>().text = GameFactory.GetInstance().playerModelAnother.playerName;
		
		// whether_online_status values "1" and "2" both show the disconnection notice. Any other
		// value empties the label, so text left from a previous match does not linger.
		if(GameFactory.GetInstance().playerModel.whether_online_status.Equals("1")||GameFactory.GetInstance().playerModel.whether_online_status.Equals("2")){
				gameObject.transform.FindChild("Tips_Label").GetComponent<UILabel>().text =  "对手已断线,系统判定你获得胜利."  ;
		}else{
				gameObject.transform.FindChild("Tips_Label").GetComponent<UILabel>().text = string.Empty;
		}
		
		
		//提示
		if(!GameFactory.GetInstance().playerModel.zhaqing_GameOver.Equals("0")){
				gameObject.transform.FindChild("ZhaJieQing").gameObject.SetActive(true);
				gameObject.transform.FindChild("ZhaJieQing").FindChild("Label").GetComponent<UILabel>().text = StringConfig.zhaqing  ;
			
		}else{
				gameObject.transform.FindChild("ZhaJieQing").gameObject.SetActive(false);
				
		}
		// ZhaJieQing is shared by two flags. A jieqing_GameOver other than "0" overwrites the
		// zhaqing text, and the else-if hides the panel only when zhaqing_GameOver is also "0".
		// For example, zhaqing "1" with jieqing "0" keeps the zhaqing text shown, and "1" with "1"
		// shows the jieqing text.
		if(!GameFactory.GetInstance().playerModel.jieqing_GameOver.Equals("0")){
				gameObject.transform.FindChild("ZhaJieQing").gameObject.SetActive(true);
				gameObject.transform.FindChild("ZhaJieQing").FindChild("Label").GetComponent<UILabel>().text = StringConfig.jieqing  ;
		}else if(GameFactory.GetInstance().playerModel.zhaqing_GameOver.Equals("0")){
				gameObject.transform.FindChild("ZhaJieQing").gameObject.SetActive(false);
				
		}
		
		
		//提示
		if(!GameFactory.GetInstance().playerModel.three_win_streak_GameOver.Equals("0")){
				
				// Three_Win appears for any three_win_streak_GameOver value other than "0".
				gameObject.transform.FindChild("Three_Win").gameObject.SetActive(true);
				
			
		}else{
				gameObject.transform.FindChild("Three_Win").gameObject.SetActive(false);
				
		}
		
		
		// Only integral_room and friend_pk touch the reward panels. For any other matchType they
		// keep whatever state the last showing left them in.
		if(GameFactory.GetInstance().gamePlayModel.matchType == MatchType.integral_room){
				// Gold_Bg is switched on here and hidden again by the branches that grant no
				// points, so each branch below sets its own final visibility.
				gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(true);
			
		// With loginSp "1", no points are shown: only the tip label remains, and both reward
		// panels are hidden.
		if(GameFactory.GetInstance().playerModel.loginSp.Equals("1")){//不完整信息
				gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(true);
				gameObject.transform.FindChild("LogSP_Tips_Label").GetComponent<UILabel>().text = "完善信息后才能获得积分哟~"  ;
				gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(false);
				gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
		}else{
			
			
				// The branches split by role. A player whose uid equals create_room_uname is
				// checked against create_expend_type, and everyone else against join_expend_type.
				// In both, "2" leads to the daily-cap check and "1" shows the award directly. Any
				// other value changes nothing further, which leaves Gold_Bg on from above.
				if(GameFactory.GetInstance().gamePlayModel.create_room_uname.Equals(GameFactory.GetInstance().playerModel.uid)){//是创建者
					//创建费用
					if(GameFactory.GetInstance().gamePlayModel.create_expend_type.Equals("2")){//创建金币
						
							// When if_user_integral is "1", the cap tip replaces both reward
							// panels, so no award figure is shown to this player.
							if(GameFactory.GetInstance().playerModel.if_user_integral.Equals("1")){//免费积分上限
								
								gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(true);
								gameObject.transform.FindChild("LogSP_Tips_Label").GetComponent<UILabel>().text = "今日免费积分获取已达到上限,您可通过消耗金币参与继续获得积分"  ;
								gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(false);
								gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
							}else{//不影响积分
									gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(false);
									gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(true);
								
								
								//加积分
									if(GameFactory.GetInstance().gamePlayModel.create_room_uname.Equals(GameFactory.GetInstance().playerModel.uid)){//是创建者
										//创建费用
										if(GameFactory.GetInstance().gamePlayModel.create_expend_type.Equals("1")){//创建积分
											// The award text is "+" followed by a field of
											// gameTypeModelDic["1"]. It is
											// competition_integral_award_gold when the fee type is
											// "1"; otherwise it is award_integral_free_vip if
											// if_vip is "1", or award_integral_free for anyone
											// else. Inside this branch create_expend_type is "2",
											// so the creator path reaches the VIP or free value.
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
										}
									}else{
										
										//参与费用
										if(GameFactory.GetInstance().gamePlayModel.join_expend_type.Equals("1")){//参与积分
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
											
										}
									}
									
									//冠军雷竹
									if(GameFactory.GetInstance().playerModel.champion_user.Equals(GameFactory.GetInstance().playerModel.uid)){//冠军雷竹
											// LeiZhu_Bg with champion_jc_value shows only when
											// champion_user equals the player's own uid. Otherwise
											// the panel is hidden and its label emptied, so a
											// stale value cannot reappear.
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(true);
											gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().playerModel.champion_jc_value;
									}else{
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
									gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text=string.Empty;
									}
								
								
							}
					}else if(GameFactory.GetInstance().gamePlayModel.create_expend_type.Equals("1")){
								// A creator who paid with fee type "1" skips the cap check.
								// Because create_expend_type is "1" here, the award text below is
								// competition_integral_award_gold.
								gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(false);
								gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(true);
								//加积分
									if(GameFactory.GetInstance().gamePlayModel.create_room_uname.Equals(GameFactory.GetInstance().playerModel.uid)){//是创建者
										//创建费用
										if(GameFactory.GetInstance().gamePlayModel.create_expend_type.Equals("1")){//创建积分
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
										}
									}else{
										
										//参与费用
										if(GameFactory.GetInstance().gamePlayModel.join_expend_type.Equals("1")){//参与积分
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
											
										}
									}
									
									//冠军雷竹
									if(GameFactory.GetInstance().playerModel.champion_user.Equals(GameFactory.GetInstance().playerModel.uid)){//冠军雷竹
											// This follows the same champion rule as the other fee
											// branches.
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(true);
											gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().playerModel.champion_jc_value;
									}else{
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
									gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text=string.Empty;
									}
					}
				}else{//参与房
					//参与费用
					if(GameFactory.GetInstance().gamePlayModel.join_expend_type.Equals("2")){//参与金币
						
							
							
							// A joining player who paid with fee type "2" gets the same daily-cap
							// rule as the creator branch: if_user_integral "1" hides both reward
							// panels and shows the cap tip.
							if(GameFactory.GetInstance().playerModel.if_user_integral.Equals("1")){//免费积分上限
								
								gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(true);
								gameObject.transform.FindChild("LogSP_Tips_Label").GetComponent<UILabel>().text = "今日免费积分获取已达到上限,您可通过消耗金币参与继续获得积分"  ;
								gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(false);
									gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
							}else{
									gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(false);
									gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(true);
								
								   //加积分
									if(GameFactory.GetInstance().gamePlayModel.create_room_uname.Equals(GameFactory.GetInstance().playerModel.uid)){//是创建者
										//创建费用
										if(GameFactory.GetInstance().gamePlayModel.create_expend_type.Equals("1")){//创建积分
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
										}
									}else{
										
										//参与费用
										if(GameFactory.GetInstance().gamePlayModel.join_expend_type.Equals("1")){//参与积分
											// For a joiner in this branch join_expend_type is "2",
											// so the text falls to award_integral_free_vip or
											// award_integral_free, depending on if_vip.
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
											
										}
									}
									
									//冠军雷竹
									if(GameFactory.GetInstance().playerModel.champion_user.Equals(GameFactory.GetInstance().playerModel.uid)){//冠军雷竹
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(true);
											gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().playerModel.champion_jc_value;
									}else{
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
									gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text=string.Empty;
									}
							}
					}else if(GameFactory.GetInstance().gamePlayModel.join_expend_type.Equals("1")){
							// A joiner with fee type "1" skips the cap check. Because
							// join_expend_type is "1", the award shown below is
							// competition_integral_award_gold.
							gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(false);
							gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(true);
							//加积分
									if(GameFactory.GetInstance().gamePlayModel.create_room_uname.Equals(GameFactory.GetInstance().playerModel.uid)){//是创建者
										//创建费用
										if(GameFactory.GetInstance().gamePlayModel.create_expend_type.Equals("1")){//创建积分
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
										}
									}else{
										
										//参与费用
										if(GameFactory.GetInstance().gamePlayModel.join_expend_type.Equals("1")){//参与积分
											gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].competition_integral_award_gold;
										}else{
											if(GameFactory.GetInstance().playerModel.if_vip.Equals("1")){//是vip
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free_vip;
											}else{
													gameObject.transform.FindChild("Gold_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().gameTypeModelDic["1"].award_integral_free;
											}
											
										}
									}
									
									//冠军雷竹
									if(GameFactory.GetInstance().playerModel.champion_user.Equals(GameFactory.GetInstance().playerModel.uid)){//冠军雷竹
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(true);
											gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text="+"+GameFactory.GetInstance().playerModel.champion_jc_value;
									}else{
											gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
									gameObject.transform.FindChild("LeiZhu_Bg").FindChild("Add_Label").GetComponent<UILabel>().text=string.Empty;
									}
					}
				}
		}
			
		}else if(GameFactory.GetInstance().gamePlayModel.matchType == MatchType.friend_pk){
				// friend_pk matches show no rewards, so all three reward elements are hidden.
				gameObject.transform.FindChild("Gold_Bg").gameObject.SetActive(false);
				gameObject.transform.FindChild("LeiZhu_Bg").gameObject.SetActive(false);
			gameObject.transform.FindChild("LogSP_Tips_Label").gameObject.SetActive(false);
		}
		
	
			GameFactory.GetInstance().gameoverUI.GetComponent<GameOverUI>().gameoverCloseOtherUI();
			// Follow_Button is shown again on every enable; Update hides it once a follow
			// succeeds.
			gameObject.transform.FindChild("Follow_Button").gameObject.SetActive(true);
		}

		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
			// Clearing the flag first means the button is hidden once per success instead of on
			// every frame. Because Update runs after OnEnable, a flag that was set while this
			// panel was inactive hides the button on the first frame after it opens.
			if(GameFactory.GetInstance().gamePlayModel.followSuccess){
				GameFactory.GetInstance().gamePlayModel.followSuccess = false;
				gameObject.transform.FindChild("Follow_Button").gameObject.SetActive(false);
			}
		}
		
		
		  
		
		// 保存截图为 JPG 格式 
		private void CaptureScreenshot(Rect rect)  
		{  
			// The texture is RGB24 without mipmaps and sized to the rect; its pixels are filled
			// only later, in SaveImage.
			Texture2D  screenShot = new Texture2D((int)rect.width,(int)rect.height, TextureFormat.RGB24, false);
			StartCoroutine(SaveImage(screenShot ,  rect ) );
		}
		
		IEnumerator SaveImage(Texture2D screenShot,Rect rect ){ 
			// ReadPixels copies from the active render target, so waiting for WaitForEndOfFrame
			// lets the frame, UI included, finish rendering before it is read.
			yield return new WaitForEndOfFrame();
			screenShot.ReadPixels(rect, 0, 0);    
			// Apply uploads the pixels that were read, so the texture can be displayed later
			// through screenshotTexture.
			screenShot.Apply();
			byte[] bytes = screenShot.EncodeToJPG();
			// The file name is fixed under persistentDataPath, so each capture overwrites the
			// previous Screenshot.jpg. The path is stored on GameFactory for other code to read.
			GameFactory.GetInstance().filename=Application.persistentDataPath+"/Screenshot.jpg"; 
			
			System.IO.File.WriteAllBytes(GameFactory.GetInstance().filename, bytes);
			// The previous texture is destroyed before the reference is replaced. Texture2D
			// objects are not freed by garbage collection alone, so without this one texture would
			// pile up per screenshot.
			if(GameFactory.GetInstance().screenshotTexture != null){
					Destroy(GameFactory.GetInstance().screenshotTexture);
			}
			GameFactory.GetInstance().screenshotTexture =  screenShot ;
			GameFactory.GetInstance().gameoverUI.transform.FindChild("ShareMatch").gameObject.SetActive(true);
			GameFactory.GetInstance().gameoverUI.transform.FindChild("GameoverBg").gameObject.SetActive(false);
			// Deactivating this panel comes last because a coroutine stops when its GameObject is
			// deactivated, and the steps above must run first.
			gameObject.SetActive(false);
			
		}  

	
	
}
