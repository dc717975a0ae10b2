/*
 * Gives each ball object its own BallModel, read by strike and show.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public BallModel ballModel = new BallModel();
}
