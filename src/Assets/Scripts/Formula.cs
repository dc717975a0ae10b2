/*
 * Speed is the length of the motion vector: (3, 0, 4) gives 5.
 */
using UnityEngine;

public class Formula
{
    //速度
    public static float lineSpeed(Vector3 lineDirection)
    {
        return lineDirection.magnitude;
    }
}
