/*
 * Shows queued toast messages from GameFactory.toastString one at a time, two seconds each, with
 * the entry at index 0 being the one on screen. Update counts the time down, then removes that
 * entry and either shows the next one or disables the toast once the queue is empty.
 */
using UnityEngine;

    public class Toast : MonoBehaviour
    {

        public float showTime;

        void OnEnable()
        {
            showTime = 2;
            if (GameFactory.GetInstance().toastString.Count > 0)
            {
                gameObject.GetComponent<UILabel>().text = GameFactory.GetInstance().toastString[0];
                gameObject.GetComponent<UILabel>().keepCrispWhenShrunk = UILabel.Crispness.OnDesktop;
                // The background sprite is 30 units wider than the text; for example, a 200-wide
                // label gets a 230-wide sprite.
                gameObject.transform.FindChild("Sprite").GetComponent<UISprite>().width = gameObject.GetComponent<UILabel>().width + 30;
            }
        }

        void Update()
        {
            if (showTime <= 0)
            {
                GameFactory.GetInstance().toastString.RemoveAt(0);
                if (GameFactory.GetInstance().toastString.Count > 0)
                {
                    showTime = 2;
                    gameObject.GetComponent<UILabel>().text = GameFactory.GetInstance().toastString[0];
                    gameObject.GetComponent<UILabel>().keepCrispWhenShrunk = UILabel.Crispness.OnDesktop;
                    gameObject.transform.FindChild("Sprite").GetComponent<UISprite>().width = gameObject.GetComponent<UILabel>().width + 30;
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                showTime -= UnityEngine.Time.deltaTime;
            }
        }
    }
