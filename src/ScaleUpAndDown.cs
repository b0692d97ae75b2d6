/*
 * Pulses the object's scale between 0.97 and 1.03 using unscaled time, so it keeps moving while
 * the game is paused.
 */
using UnityEngine;

public class ScaleUpAndDown : MonoBehaviour {
    private float max = 1.03F;
    private float min = 0.97F;
    private float diff;

    private float scaleFactor = 10;

    void Start () {
        diff = max - min;
    }

    private void Update()
    {
        // Time is divided by 10, so one sweep across the 0.06 range takes 0.6 seconds.
        float resizeValue = min + Mathf.PingPong(Time.unscaledTime / scaleFactor, diff);
        transform.localScale = new Vector3(resizeValue, resizeValue, 0);
    }
}
