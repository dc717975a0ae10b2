using UnityEngine;

/// <summary>
/// 暂停页
/// </summary>
public class PauseUI : MonoBehaviour
{
    private bool isPause;//是否是暂停状态
    void OnEnable()
    {
        // Every enable starts in the unpaused state.
        isPause = false;
    }
	// Use this for initialization
	void Start ()
    {
	}
	// Update is called once per frame
	void Update ()
    {
	}
}
