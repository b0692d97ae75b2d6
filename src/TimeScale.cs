/*
 * Sets Unity's global time scale to 1, 0 or a given value, for calls from UI events.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour {
    public void setOne() {
        Time.timeScale = 1F;
    }

    public void setZero() {
        Time.timeScale = 0F;
    }

    public void setScale(float scale) {
        Time.timeScale = scale;
    }
}
