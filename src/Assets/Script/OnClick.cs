/*
 * Turns taps on the balls into aiming and striking the cue ball. In ChooseBall mode, a Batter or
 * Free player's tap on a ball records that ball, places the cue at Ball_0, aims it and switches to
 * StrikeBall. While the cue shows in StrikeBall, Update counts aiming time and, unless playerType
 * is Match, re-aims every frame so that changes to phoneAngle turn the cue. strike then gives the
 * cue ball a velocity along the cue, hides the cue and returns to ChooseBall. Awake and Start read
 * GameFactory fields that InitGame.Awake fills, so InitGame.Awake must run first.
 */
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

	void Start()
	{
		//点球瞄准
		for (int i = 1; i < 16; i++)
		{
			// Ball_0, the cue ball, gets no handler and cannot be picked.
			UIEventListener.Get(GameFactory.GetInstance().ballDic[i]).onClick = chooseBall;
		}
	}

	void Update()
	{
		//瞄准的时间，手机击球要用
		if (GameFactory.GetInstance().playMode == PlayMode.StrikeBall && GameFactory.GetInstance().cueObj.activeSelf)
		{
			GameFactory.GetInstance().beforeHitTime += Time.deltaTime;
			if (GameFactory.GetInstance().playerType != PlayerType.Match)
			{
				aim();
			}
		}
	}

	void chooseBall(GameObject ball)
	{
		if (GameFactory.GetInstance().playMode == PlayMode.ChooseBall && (GameFactory.GetInstance().playerType == PlayerType.Batter || GameFactory.GetInstance().playerType == PlayerType.Free))
		{
			// The name Ball_7 gives 7; this is set before aim, which reads it.
			GameFactory.GetInstance().selectBallNum = int.Parse(ball.name.Replace("Ball_", ""));
			GameFactory.GetInstance().cueObj.transform.position = GameFactory.GetInstance().ballDic[0].transform.position;
			aim();
			GameFactory.GetInstance().cueObj.SetActive(true);
			GameFactory.GetInstance().playMode = PlayMode.StrikeBall;
			GameFactory.GetInstance().beforeHitTime = 0;
		}
	}

	/// <summary>
	/// 球杆对准选中的球，手机的倾斜再转动球杆
	/// </summary>
	void aim()
	{
		Vector3 line = GameFactory.GetInstance().ballDic[GameFactory.GetInstance().selectBallNum].transform.position - GameFactory.GetInstance().ballDic[0].transform.position;
		// The yaw in degrees runs from the cue ball toward the target: a target 1 along x and 1
		// along z gives Atan2(1,1) = 45°, and phoneAngle is added to that.
		GameFactory.GetInstance().cueObj.transform.eulerAngles = new Vector3(0, Mathf.Atan2(line.x, line.z) * Mathf.Rad2Deg + GameFactory.GetInstance().phoneAngle, 0);
	}

	/// <summary>
	/// 沿球杆方向击打白球
	/// </summary>
	public void strike(float force)
	{
		GameObject cueBall = GameFactory.GetInstance().ballDic[0];
		// The velocity follows the cue's yaw and its length is force: a yaw of 90° with force 2
		// gives (2, 0, 0).
		cueBall.GetComponent<Ball>().ballModel.lineDirection = Quaternion.Euler(0, GameFactory.GetInstance().cueObj.transform.eulerAngles.y, 0) * Vector3.forward * force;
		GameFactory.GetInstance().cueObj.SetActive(false);
		GameFactory.GetInstance().playMode = PlayMode.ChooseBall;
		cueBall.transform.FindChild("Sound").GetComponent<GameSound>().StartBgm(SoundType.Trigger_Cue);
	}
}
