using UnityEngine;

/// <summary>
/// 蓝牙球杆
/// </summary>
public class BluetoothLE : MonoBehaviour
{
	public string flag = string.Empty;
}
