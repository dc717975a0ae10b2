/*
 * Runs the join-by-room-number panel: each show clears the input and puts the hint
 * StringConfig.inputRoomName in the label. A join click sends the typed number unless the label
 * still shows that hint, in which case a failure toast appears. The label is cached in OnEnable,
 * so OnActive relies on the panel having been enabled first.
 */
using UnityEngine;

public class SearchRoomUI : MonoBehaviour
{
    private UILabel input_Label;

    void OnEnable()
    {
        input_Label = transform.gameObject.transform.FindChild("InputRoomNum").FindChild("Label").GetComponent<UILabel>();
        transform.gameObject.transform.FindChild("InputRoomNum").GetComponent<UIInput>().value = "";
        input_Label.text = StringConfig.inputRoomName;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnActive(GameObject obj)
    {
        switch (obj.name)
        {
            case "JoinRoom_Button":
                if (input_Label.text.Equals(StringConfig.inputRoomName))
                {
                    GameFactory.GetInstance().initGameObj.GetComponent<InitGame>().showToast(StringConfig.joinPrivateRoomFail);
                }
                else
                {
                    // The number is also stored in roomModel before the join request is sent.
                    GameFactory.GetInstance().roomModel.roomNumber = input_Label.text;
                    SmartFox.smartJoinPrivateRoom(input_Label.text);
                }
                break;
            case "Close_JoinRoom_Button":
                GameFactory.GetInstance().homePageUI.transform.FindChild("Message").gameObject.SetActive(true);
                gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
}
