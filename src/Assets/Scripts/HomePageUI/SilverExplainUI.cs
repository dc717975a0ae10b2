/*
 * Closes the silver explanation panel: its close button re-shows the lobby panel and its room
 * scroll view and hides Silver_Explain; other clicks do nothing.
 */
using UnityEngine;
public class SilverExplainUI : MonoBehaviour
{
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
            case "Close_Button":
                GameFactory.GetInstance().homePageUI.transform.FindChild("Room").gameObject.SetActive(true);
                GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(true);
                GameFactory.GetInstance().homePageUI.transform.FindChild("Silver_Explain").gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
}
