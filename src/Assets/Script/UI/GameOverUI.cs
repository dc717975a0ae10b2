using UnityEngine;

public class GameOverUI : MonoBehaviour {

		/// <summary>
		/// 关掉结算界面上面的其他界面
		/// </summary>
		public void gameoverCloseOtherUI(){
				GameFactory.GetInstance().gameUI.SetActive(false);
				GameFactory.GetInstance().otherUI.transform.FindChild("PlayerInfo").gameObject.SetActive(false);
				gameObject.transform.FindChild("WaitAgain").gameObject.SetActive(false);
				gameObject.transform.FindChild("OhterExitAgainGame").gameObject.SetActive(false);
				gameObject.transform.FindChild("ShareMatch").gameObject.SetActive(false);
				gameObject.transform.FindChild("GameoverBg").gameObject.SetActive(true);
		}
}
