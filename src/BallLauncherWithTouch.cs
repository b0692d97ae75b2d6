/*
 * Launches Ball in LaunchDirection while it is parked. The GameObject overload fires only if the
 * ball is tied to that object, so a call naming the other pad does nothing.
 */
using System;
using UnityEngine;

public class BallLauncherWithTouch : MonoBehaviour {

	public BallController Ball;

	public int LaunchDirection = 1;

	public void launch(GameObject tiedTo)
	{
        // When the ball is not parked, the && skips reading tiedTo.
        if (Ball.isRespawned() && Ball.tiedTo.Equals(tiedTo))
        { Ball.launch(LaunchDirection); }
	}

    public void launch()
    {
        if (Ball.isRespawned())
        { Ball.launch(LaunchDirection); }
    }
}
