/*
 * Routes home-page button clicks by the clicked object's name to one of three kinds of action.
 * Some clicks switch panels under the homePageUI, scrollView and otherUI roots held by the
 * GameFactory singleton. Some send SmartFox requests after network and login checks pass. The rest
 * call a Java method of the same name on the current Android activity through UnityPlayer. Start
 * caches the Message and Matching panels, which the match methods and the ExitMatch branch swap
 * between, so those members rely on Start having run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HomePageOnClick : MonoBehaviour
{
    /// <summary>
    /// Cached Message child of homePageUI; matchHongBao and matchActivityHongBao hide it, and the
    /// ExitMatch branch shows it again.
    /// </summary>
    GameObject message;
    /// <summary>
    /// Cached Matching child, set opposite to message in every place this class changes either one.
    /// </summary>
    GameObject matching;

    /// <summary>
    /// Finds both panels once. Transform.Find returns null for a missing child, so reading
    /// .gameObject here throws if either name is absent from homePageUI.
    /// </summary>
    private void Start()
    {
        message = GameFactory.GetInstance().homePageUI.transform.Find("Message").gameObject;
        matching = GameFactory.GetInstance().homePageUI.transform.Find("Matching").gameObject;
    }

    /// <summary>
    /// UIs the active.
    /// </summary>
    /// <param name="obj">Object.</param>
    public void UIActive(GameObject obj)
    {
        // Dispatch goes by the GameObject's name, so renaming a button in the scene makes it match
        // no case; a name with no case does nothing.
        switch (obj.name)
        {
            case "Gold_Button":
                buyGoldToAPP();
                break;
            case "Silver_Button":
                // Both Room objects, one under homePageUI and one under scrollView, are hidden
                // before Silver_Explain is shown; the JiFen case does the same with
                // Integral_Explain.
                GameFactory.GetInstance().homePageUI.transform.FindChild("Room").gameObject.SetActive(false);
                GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
                GameFactory.GetInstance().homePageUI.transform.FindChild("Silver_Explain").gameObject.SetActive(true);
                break;
            case "JiFen_Button":
                GameFactory.GetInstance().homePageUI.transform.FindChild("Room").gameObject.SetActive(false);
                GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
                GameFactory.GetInstance().homePageUI.transform.FindChild("Integral_Explain").gameObject.SetActive(true);
                break;
            case "Hongbao_Button":
                buyMyRedPacketAPP();
                break;
            case "Head_Button":
                // The profile opens only if the device reports a network and
                // gamePlayModel.loginNetWork is set. Otherwise InitGame.cannotConnect runs, the
                // same fallback the three game buttons use.
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // When loginSp is "1", the native phone-binding page opens instead of the
                    // in-game PlayerInfo panel.
                    if (GameFactory.GetInstance().playerModel.loginSp.Equals("1"))
                    {
                        buySetPhone();
                    }
                    else
                    {
                        // Before otherUI and its PlayerInfo child are shown, playerModelInfo takes
                        // the player's own model and playerInfo_before stores HomePage. The home
                        // page and the scroll view's Room are then hidden, so the profile is the
                        // screen left visible.
                        GameFactory.GetInstance().playerModelInfo = GameFactory.GetInstance().playerModel;
                        GameFactory.GetInstance().otherUI.SetActive(true);
                        GameFactory.GetInstance().otherUI.transform.Find("PlayerInfo").gameObject.SetActive(true);
                        GameFactory.GetInstance().gamePlayModel.playerInfo_before = PageMode.HomePage;
                        GameFactory.GetInstance().scrollView.transform.Find("Room").gameObject.SetActive(false);
                        GameFactory.GetInstance().homePageUI.SetActive(false);
                    }
                }
                else
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
                break;
            case "GoldGame_Button":
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // The two mode fields are written before the get_gold_and_yb_Info request goes
                    // out with empty parameters, so they are already set when any reply to that
                    // request is handled.
                    GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.GoldMode1;
                    GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.GoldGame_Button;
                    SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                }
                else
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
                break;
            case "SilverGame_Button":
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // Same flow as the gold button, using the silver values for both fields.
                    GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.SilverMode1;
                    GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.SilverGame_Button;
                    SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                }
                else
                {
                    
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
                break;
            case "HBGame_Button":
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // Same flow again, with HongBaoMode and the HongBaoGame_Button value.
                    GameFactory.GetInstance().gamePlayModel.gameNeedCoin = GameNeedCoin.HongBaoMode;
                    GameFactory.GetInstance().gamePlayModel.useCoinButton = UseCoinButton.HongBaoGame_Button;
                    SmartFox.smartExtension("get_gold_and_yb_Info", string.Empty, string.Empty);
                }
                else
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
                break;
            case "MyRoom_Button":
                // Reaches Message by path rather than through the cached field; both refer to the
                // same child once Start has run.
                GameFactory.GetInstance().homePageUI.transform.Find("Message").gameObject.SetActive(false);
                GameFactory.GetInstance().homePageUI.transform.Find("FriendPK").gameObject.SetActive(true);
                break;
            case "Exit_Button":
                // Calls OnFinsh on the current activity by name. The string must match the Java
                // method exactly, and AndroidJavaClass calls only work in an Android player.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("OnFinsh");
                break;
            case "Rule_Button":
                break;
            case "ExitMatch_Button":
                // match_state is set to "1" before either exit path below runs.
                SmartFox.addUserVariable("match_state", "1");
                // When activity_hb is set, the whole application quits. Otherwise Message returns,
                // Matching hides, and the client rejoins the lobby room.
                if (GameFactory.GetInstance().activity_hb)
                {
                    Application.Quit();
                }
                else
                {
                    message.SetActive(true);
                    matching.SetActive(false);
                    SmartFox.smartJoinReconnectRoom("lobby");
                }
                break;
            case "Community_Button":
                buyCommunityToAPP();
                break;
            case "Team_Button":
                buyTeamToAPP();
                break;
            case "LuckDraw_Button":
                buyChouJiangAPP();
                break;
            case "Personal_Button":
                buyMyToAPP();
                break;
            case "Rank_Button":
                buyMyRankAPP();
                break;
            case "Integral_Button":
                // Opens the Spectator panel with no network or login check, unlike the Head_Button
                // and game-button paths.
                GameFactory.GetInstance().otherUI.transform.FindChild("Spectator").gameObject.SetActive(true);
                GameFactory.GetInstance().homePageUI.SetActive(false);
                GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Matchs the hong bao.
    /// </summary>
    public void matchHongBao()
    {
        // The room name is the enum value's name. matchType is recorded and the panels switch
        // right after the join call returns.
        SmartFox.smartJoinRoom(MatchType.hb_room.ToString());
        GameFactory.GetInstance().gamePlayModel.matchType = MatchType.hb_room;
        message.SetActive(false);
        matching.SetActive(true);
    }

    /// <summary>
    /// Matchs the activity hong bao.
    /// </summary>
    public void matchActivityHongBao()
    {
        // Same steps as matchHongBao with activity_room. Because it uses the fields cached in
        // Start, calling it before Start would hit null panels.
        SmartFox.smartJoinRoom(MatchType.activity_room.ToString());
        GameFactory.GetInstance().gamePlayModel.matchType = MatchType.activity_room;
        message.SetActive(false);
        matching.SetActive(true);
    }
    public void moreUIClose()
    {
        // Deactivates More only when its x scale is exactly 0, so a panel still partly scaled is
        // left active. For example, an x scale of 0.001 keeps it on until a later call sees 0.
        if (GameFactory.GetInstance().homePageUI.transform.Find("Message").Find("More").localScale.x == 0)
        {
            GameFactory.GetInstance().homePageUI.transform.Find("Message").Find("More").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Buys the gold to app.
    /// </summary>
    public void buyGoldToAPP()
    {
        // Each bridge method builds the UnityPlayer class handle, reads its static
        // currentActivity, and calls the same-named Java method with no arguments. Each method
        // creates fresh handles on every call.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyGoldToAPP");
    }
    /// <summary>
    /// Buys the V IPT o app.
    /// </summary>
    public void buyVIPToAPP()
    {
        // Uses the same bridge pattern; the Java method name must be buyVIPToAPP on the activity.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyVIPToAPP");
    }

    /// <summary>
    /// Buys the community to app.
    /// </summary>
    public void buyCommunityToAPP()
    {
        // Reached from Community_Button through UIActive.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyCommunityToAPP");
    }

    /// <summary>
    /// Buys the team to app.
    /// </summary>
    public void buyTeamToAPP()
    {
        // Reached from Team_Button through UIActive.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyTeamToAPP");
    }
    
    /// <summary>
    /// Buys my to app.
    /// </summary>
    public void buyMyToAPP()
    {
        // Reached from Personal_Button through UIActive.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyMyToAPP");
    }
    public void buyMyRankAPP()
    {
        // Reached from Rank_Button through UIActive.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyMyRankAPP");
    }
    /// <summary>
    /// Buys my red packet APP.
    /// </summary>
    public void buyMyRedPacketAPP()
    {
        // Reached from Hongbao_Button through UIActive.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyMyRedPacketAPP");
    }
    /// <summary>
    /// Buys the chou jiang APP.
    /// </summary>
    public void buyChouJiangAPP()
    {
        // Reached from LuckDraw_Button through UIActive.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buyChouJiangAPP");
    }

    /// <summary>
    /// 打开绑定手机页面
    /// </summary>
    public void buySetPhone()
    {
        // Reached from Head_Button only when the network and login checks pass and loginSp is "1".
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("buySetPhone");
    }

    /// <summary>
    /// Asks the native activity for the version check.
    /// </summary>
    public void httpVersion()
    {
        // Uses the same bridge pattern as the buy methods, so it needs an Android player and an
        // activity method named httpVersion.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("httpVersion");
    }

}
