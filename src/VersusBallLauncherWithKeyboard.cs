using UnityEngine;

/// <summary>
/// Ball launcher that allows for different launching directions
/// </summary>
public class VersusBallLauncherWithKeyboard : MonoBehaviour
{
    public BallController Ball;
    public KeyCode LaunchKey;
    public int LaunchDirection = 1;

    void Update () {
		// Fires once per key press, and only while the ball reports it has respawned.
		if(Ball.isRespawned() && Input.GetKeyDown(LaunchKey))
            Ball.launch(LaunchDirection);
	}
}
