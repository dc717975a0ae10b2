using UnityEngine;

/// <summary>
/// 击球
/// </summary>
public class OnClick : MonoBehaviour
{
	public static OnClick instance;
	[HideInInspector]
	public GameObject free_Button;

	void Awake()
	{
		instance = this;
		free_Button = GameFactory.GetInstance().gameUI.transform.FindChild("GameUI").FindChild("Free_Button").gameObject;
	}

	void Update()
	{
		//瞄准的时间，手机击球要用
		if (GameFactory.GetInstance().playMode == PlayMode.StrikeBall && GameFactory.GetInstance().cueObj.activeSelf)
		{
			GameFactory.GetInstance().beforeHitTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// 沿球杆方向击打白球
	/// </summary>
	public void strike(float force)
	{
		GameObject cueBall = GameFactory.GetInstance().ballDic[0];
		cueBall.GetComponent<Ball>().ballModel.lineDirection = Quaternion.Euler(0, GameFactory.GetInstance().cueObj.transform.eulerAngles.y, 0) * Vector3.forward * force;
		GameFactory.GetInstance().cueObj.SetActive(false);
		cueBall.transform.FindChild("Sound").GetComponent<GameSound>().StartBgm(SoundType.Trigger_Cue);
	}
}
