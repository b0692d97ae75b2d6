/*
 * Each frame, launches Ball in LaunchDirection when LaunchKey is pressed while the ball is parked.
 */
using UnityEngine;

public class BallLauncherWithKeyboard : MonoBehaviour
{
	public BallController Ball;

	public KeyCode LaunchKey;
	public int LaunchDirection = 1;

	private void Update()
    {
		if (Ball.isRespawned() && Input.GetKeyDown(LaunchKey))
		{   Ball.launch(LaunchDirection); }
    }
}
