/*
 * Fades a Text in, holds it, fades it out and then destroys its object, stepping alpha every
 * fadingInterval real seconds so it also runs while the game is paused.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Toast : MonoBehaviour {

    public float duration;
    public float standStillDuration;
    public float fadingInterval;
    private Text text;
    private float fade;

    // Use this for initialization
    void Start () {
        text = GetComponent<Text>();

        // Each fade covers half of duration: duration 2 and interval 0.1 give steps of 0.1, so
        // fading in takes about ten steps, one second.
        fade = 2 * fadingInterval / duration;

        StartCoroutine(FadeAway());
    }

    public void setText(string s) {
        text.text = s;
    }

    private IEnumerator FadeAway() {
        float alpha = 0.0F;

        while (alpha < 1) {
            text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
            alpha += fade;
            yield return new WaitForSecondsRealtime(fadingInterval);
        }

        alpha = 1F;
        yield return new WaitForSecondsRealtime(standStillDuration);
        
        while(alpha > 0) {
            alpha -= fade;
            text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
            yield return new WaitForSecondsRealtime(fadingInterval);
        }
        alpha = 0.0F;

        Destroy(gameObject);
    }
}
