/*
 * Lists live games a player can watch. Opening the panel asks for the list, showing the wait
 * notice, when the network is reachable and the player is logged in; otherwise it shows the
 * cannot-connect notice. JsonParse.getSpectatorsList later fills GameFactory.spectatorsList and
 * calls showList, which rebuilds one row per game. A row's button finds its game again by the
 * row's name and, if still connected, stores that game and passes its room number to
 * SmartFox.smartPlayerToSpectator.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 观战列表：选择要观看的对局
/// </summary>
public class SpectatorList : MonoBehaviour
{
    /// <summary>
    /// Rows made by showList, kept so the next call can destroy them.
    /// </summary>
    private List<GameObject> spectatorObjList = new List<GameObject>();

    void OnEnable()                                               //UI显示时获取观战列表
    {
        if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
        {
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
            SmartFox.smartExtension("get_spectators_list", "", "");
        }
        else
        {
            GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
        }
    }

    public void showList()
    {
        //清除已有的展示对局
        for (int i = 0; i < spectatorObjList.Count; i++)
        {
            Destroy(spectatorObjList[i]);
        }
        // The list is cleared after destroying, so old rows are neither destroyed twice nor kept
        // in the list.
        spectatorObjList.Clear();
        int high_y = 0;
        for (int i = 0; i < GameFactory.GetInstance().spectatorsList.Count; i++)
        {
            GameObject spectatorList = (GameObject)Instantiate(Resources.Load("Prefabs/UI/Spectator_List"));
            // The row is named by its room number; ItemOnClick matches on this name through the
            // button's parent.
            spectatorList.name = GameFactory.GetInstance().spectatorsList[i].roomNum;
            spectatorList.transform.FindChild("RoomNum_Label").GetComponent<UILabel>().text = GameFactory.GetInstance().spectatorsList[i].roomNum;
            UIEventListener.Get(spectatorList.transform.FindChild("Spectator_Button").gameObject).onClick = ItemOnClick;

            spectatorObjList.Add(spectatorList);
            // The parent is set before scale and position, so both are relative to Grid.
            spectatorList.transform.parent = transform.FindChild("Grid");
            spectatorList.transform.localScale = new Vector3(1, 1, 1);
            spectatorList.transform.localPosition = new Vector3(0, high_y, 0);
            // Rows step down by 185 units: three games sit at 0, -185 and -370.
            high_y = high_y - 185;
        }
    }

    void ItemOnClick(GameObject obj)
    {
        for (int i = 0; i < GameFactory.GetInstance().spectatorsList.Count; i++)
        {
            // The loop does not stop at a match, so two entries with the same room number each
            // act.
            if (GameFactory.GetInstance().spectatorsList[i].roomNum.Equals(obj.transform.parent.name))
            {
                if (GameStatus.NetWorkStatus() && GameFactory.GetInstance().gamePlayModel.loginNetWork)
                {
                    // Stored so the chosen game outlasts this click.
                    GameFactory.GetInstance().mySpectatorsModel = GameFactory.GetInstance().spectatorsList[i];
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showWaitSmartCallBack();
                    SmartFox.smartPlayerToSpectator(GameFactory.GetInstance().mySpectatorsModel.roomNum);
                }
                else
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().cannotConnect();
                }
            }
        }
    }
}
