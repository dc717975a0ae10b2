/*
 * Tracks the tutorial. EndNovice, run as a coroutine, waits two seconds, clears isNovice, swaps
 * the tutorial panel for the lobby and its room list, and then passes getting_started_guidance
 * with type update to SmartFox.smartExtension.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 新手课程
/// </summary>
public class NoviceCourse : MonoBehaviour
{
	public static NoviceCourse instance;
	public NoviceCourseType noviceType;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// 击球后结束课程，回到大厅
	/// </summary>
	public IEnumerator EndNovice()
	{
		yield return new WaitForSeconds(2);
		GameFactory.GetInstance().isNovice = false;
		GameFactory.GetInstance().noviceCourse.SetActive(false);
		GameFactory.GetInstance().homePageUI.SetActive(true);
		GameFactory.GetInstance().scrollView.transform.FindChild("Room").gameObject.SetActive(true);
		SmartFox.smartExtension("getting_started_guidance", "type", "update");
	}
}
