/*
 * Keeps the last awakened Line in Line.instance and caches its LookObj child.
 */
using UnityEngine;

/// <summary>
/// 瞄准线
/// </summary>
public class Line : MonoBehaviour
{
	public static Line instance;
	//镜头看的点
	public GameObject lookObj;

	void Awake()
	{
		instance = this;
		lookObj = transform.FindChild("LookObj").gameObject;
	}
}
