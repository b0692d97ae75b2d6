/*
 * Shakes or punches the camera with iTween and snaps it back to the position and scale captured at
 * Start, both before each effect and when it completes. ViolentShake also shows an image filter
 * for the shake duration, timed in real seconds so it is dismissed even at time scale zero.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ShakeCamera : MonoBehaviour {
    public Vector3 amount = new Vector3(0.2F, 0.2F, 0F);
    public float time = 0.3F;
    public bool ignoreTimeScale = true;

    private Vector3 originalPosition;
    private Vector3 originalScale;

    private Transform myTransform;
    public GameObject ImageFilter;

    private void Start()
    {
        myTransform = GetComponent<Transform>();

        originalPosition = myTransform.position;
        originalScale = myTransform.localScale;
    }

    public void Shake() {
        Shake(amount, time);
    }

    public void Shake(Vector3 shakeAmount, float shakeTime) {
        // Resetting first keeps overlapping shakes from drifting the camera away from its starting
        // place.
        reset();
        iTween.ShakePosition(myTransform.gameObject, iTween.Hash(
            "amount", shakeAmount, 
            "time", shakeTime,
            "ignoretimescale", ignoreTimeScale,
            "oncomplete", "reset"
            ));
    }

    public void punch()
    {
        reset();
        // The punch offset is a random point inside the unit circle, so strength and direction
        // change on each call.
        iTween.PunchPosition(myTransform.gameObject, iTween.Hash(
            "amount", (Vector3)UnityEngine.Random.insideUnitCircle,
            "time", 0.3F,
            "ignoretimescale", ignoreTimeScale,
            "oncomplete", "reset"
            ));
    }

    private void reset() {
        myTransform.position = originalPosition;
        myTransform.localScale = originalScale;
    }

    public void ViolentShake() {
        Shake();
        ImageFilter.SetActive(true);
        StartCoroutine(dismissInRealTime());
    }

    private IEnumerator dismissInRealTime() {
        yield return new WaitForSecondsRealtime(time);
        dismissFilter();
    }

    private void dismissFilter() {
        ImageFilter.SetActive(false);
    }
}
