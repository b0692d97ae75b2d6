/*
 * Sets the global time scale to the Inspector value, 1 by default, when Starting is called.
 */
using UnityEngine;

public class StartingAction : MonoBehaviour {
    public float TimeScale = 1F;

    public void Starting() {
        Time.timeScale = TimeScale;
    }
}
