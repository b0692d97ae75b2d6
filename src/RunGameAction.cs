/*
 * Sets Unity's global time scale to the Inspector value when Run is called.
 */
using UnityEngine;

public class RunGameAction : MonoBehaviour {
    public float TimeScale;

    public void Run() {
        Time.timeScale = TimeScale;
    }
}
