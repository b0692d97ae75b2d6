/*
 * Scales a toggle up to 1.1 when it is on and down to 0.9 when off, animating over 0.2 seconds
 * with iTween each time Animate is called.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class RadioButtonAnimator : MonoBehaviour {
    private Toggle myToggle;

    private static Vector3 onAmount = new Vector3(1.1F, 1.1F, 0F);
    private static Vector3 offAmount = new Vector3(0.9F, 0.9F, 0F);
    private static float time = 0.2F;

    // Use this for initialization
    void Awake () {
        myToggle = GetComponent<Toggle>();
	}
	
    public void Animate() {
        if (myToggle.isOn) {
            iTween.ScaleTo(gameObject, onAmount, time);
        } else {
            iTween.ScaleTo(gameObject, offAmount, time);
        }
    }
}
