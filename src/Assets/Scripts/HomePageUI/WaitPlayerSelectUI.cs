/*
 * Waits for gamePlayModel.returnMode to be raised, clears it, shows GameModeShow and hides this
 * panel.
 */
using UnityEngine;

public class WaitPlayerSelectUI : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (GameFactory.GetInstance().gamePlayModel.returnMode)
        {
            GameFactory.GetInstance().gamePlayModel.returnMode = false;
            GameFactory.GetInstance().homePageUI.transform.FindChild("GameModeShow").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
