/*
 * Waits for the rematch outcome by polling gamePlayModel each frame, then either opens the
 * OhterExitAgainGame notice or returns to gameUI.
 */
using UnityEngine;

public class WaitPlayerSelectAgainGame : MonoBehaviour {
	
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
				if(GameFactory.GetInstance().gamePlayModel.againResultBool){
						GameFactory.GetInstance().gamePlayModel.againResultBool = false;
						// With againGame at 0, OhterExitAgainGame opens and this panel is hidden.
						// Any other value makes winnerUsercode the new changeUserCode before
						// gameUI replaces gameoverUI.
						if(GameFactory.GetInstance().gamePlayModel.againGame == 0){
								GameFactory.GetInstance().gameoverUI.transform.FindChild("OhterExitAgainGame").gameObject.SetActive(true);
								gameObject.SetActive(false);		
						}else{
								GameFactory.GetInstance().gamePlayModel.changeUserCode = GameFactory.GetInstance().gamePlayModel.winnerUsercode;
								GameFactory.GetInstance().gameUI.SetActive(true);
								GameFactory.GetInstance().gameoverUI.SetActive(false);
						}
				}
		}
	
}
