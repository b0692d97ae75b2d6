/*
 * Sets Unity's global time scale to the Inspector value when Pause is called.
 */
using UnityEngine;

public class PauseGameAction : MonoBehaviour {
    public float TimeScale;

    public void Pause() {
        Time.timeScale = TimeScale;
    }
}
