/*
 * otherOnLine activates this object's Online child and changes nothing else.
 */
using UnityEngine;

/// <summary>
/// 邀请赛包间的加入通知
/// </summary>
public class JoinMemoryRoomUI : MonoBehaviour
{
    //对方在线
    public void otherOnLine()
    {
        transform.FindChild("Online").gameObject.SetActive(true);
    }
}
