using UnityEngine;

/// <summary>
/// 球的运动
/// </summary>
public class BallModel
{
    public Vector3 lineDirection = Vector3.zero;
}
