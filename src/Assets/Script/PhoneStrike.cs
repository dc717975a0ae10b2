/*
 * Turns Android phone readings, passed in as invariant-culture number strings, into cue strikes
 * and an aim angle held in GameFactory. bleControl keeps a sliding window of three readings
 * (beforeHit, hit, afterHit) and strikes when the middle reading is a peak above a threshold.
 * phoneDirection applies a dead zone and a clamp to an angle and stores it in phoneAngle.
 */
using UnityEngine;
using System;
using System.Globalization;

public class PhoneStrike : MonoBehaviour 
{
	string playModeName;

	float beforeHit;
	float hit;
	float afterHit;

	float averageNum;
	float average = 2.2f;

	// Use this for initialization
	void Start () 
	{
		beforeHit = 0f;
		hit = 0f;
		afterHit = 0f;

		// Start calls readSensor on the current Unity Android activity.
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");  
		activity.Call("readSensor");
	}

	// Update is called once per frame
	void Update () 
	{
	}

	//处理击球力度
	public void bleControl(string phoneHit)
	{
		if (GameFactory.GetInstance().useCue == 1 || phoneHit.Equals(string.Empty))  //如果未使用球杆 不处理
		{
			return;
		}

		if (GameFactory.GetInstance().playerType == PlayerType.Batter || GameFactory.GetInstance().playerType == PlayerType.Free)
		{
			playModeName = GameFactory.GetInstance().playMode.ToString();
			if (GameFactory.GetInstance().playMode == PlayMode.StrikeBall
				&& GameFactory.GetInstance().cueObj.activeSelf
				&& GameFactory.GetInstance().beforeHitTime >= 1)
			{
				// The newest reading, minus 9.8, becomes the third slot of the window.
				afterHit = float.Parse(phoneHit, CultureInfo.InvariantCulture) - 9.8f;

				float strikeTemp = GameFactory.GetInstance().strikeTemp_0;
				float strikeValue = GameFactory.GetInstance().strikeValue_0;
				if (GameFactory.GetInstance().clubType == 1)
				{
					strikeTemp = GameFactory.GetInstance().strikeTemp_1;
					strikeValue = GameFactory.GetInstance().strikeValue_1;
				}

				if (GameFactory.GetInstance().isNovice)
				{
					strikeTemp = 1.6f;
				}
				// A strike needs the middle reading to reach strikeTemp and to be above both
				// neighbours. For example, with 1.0, 3.0 and 2.0 and a strikeTemp of 1.6, it
				// strikes.
				if (hit >= strikeTemp && hit > beforeHit && hit > afterHit && averageNum >= 0)
				{
					// The cap of 12 limits the force to Config.cueMaxForce * (12 - strikeValue).
					if (hit > 12)
					{
						hit = 12;
					}

					GameFactory.GetInstance().blueTouthLEObj.GetComponent<BluetoothLE>().flag = string.Empty;

					// In the Eleventh novice step the force is a fixed 60 and the course ends.
					// Other novice steps strike nothing but still reset the window.
					if (GameFactory.GetInstance().isNovice && NoviceCourse.instance.noviceType == NoviceCourseType.Eleventh)
					{
						GameFactory.GetInstance().onClickObj.GetComponent<OnClick>().strike(60f);
						StartCoroutine(NoviceCourse.instance.EndNovice());
					}
					else 
					{
						if (!GameFactory.GetInstance().isNovice)
						{
							GameFactory.GetInstance().onClickObj.GetComponent<OnClick>().strike(Config.cueMaxForce * (hit - strikeValue));
						}
					}

					beforeHit = 0f;
					hit = 0f;
					afterHit = 0f;
					GameFactory.GetInstance().beforeHitTime = 0f;				
				}
				beforeHit = hit;
				hit = afterHit;
			}
		}
	}

	//处理击球方向
	public void phoneDirection(string anglePhone)
	{
		float aplhaOriginal = float.Parse(anglePhone, CultureInfo.InvariantCulture);
		// Readings within ±2 become 0, and others are moved 2 toward zero, so 3 gives 1 and -5
		// gives -3. The clamp below then turns a raw 15 into 13 and then 10.
		if (aplhaOriginal >= -2 && aplhaOriginal <= 2)
		{
			aplhaOriginal = 0;
		}
		else if (aplhaOriginal > 2)
		{
			aplhaOriginal = aplhaOriginal - 2;
		}
		else if (aplhaOriginal < -2)
		{
			aplhaOriginal = aplhaOriginal + 2;
		}
		
		if (aplhaOriginal >= 10)
		{
			aplhaOriginal = 10;
		}
		else if (aplhaOriginal <= -10)
		{
			aplhaOriginal = -10;
		}

		GameFactory.GetInstance().phoneAngle = aplhaOriginal;
	}
}
