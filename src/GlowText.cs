/*
 * Pulses the Text's alpha forever, keeping its RGB. The alpha rises from StartingAlpha toward
 * EndingAlpha by increment every interval seconds, then falls back the same way. Slower or wider
 * glows come from changing interval, increment or the two bounds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class GlowText : MonoBehaviour
{
    private Text myText;
    public float StartingAlpha = 0.8f;
    public float EndingAlpha = 1f;
    public float increment = 0.1f;
    public float interval = 0.1f;

    private void Start(){
        myText = GetComponent<Text>();


        StartCoroutine(Glow());
    }

    private IEnumerator Glow(){
        while (true){
            var alpha = StartingAlpha;
            while (alpha <= EndingAlpha){
                myText.color = new Color(myText.color.r, myText.color.g, myText.color.b, alpha);
                alpha += increment;
                yield return new WaitForSeconds(interval);
            }

            // Snaps to the exact peak before descending, because the rising loop may stop one step
            // short.
            alpha = EndingAlpha;
            myText.color = new Color(myText.color.r, myText.color.g, myText.color.b, alpha);
            while (alpha >= StartingAlpha){
                myText.color = new Color(myText.color.r, myText.color.g, myText.color.b, alpha);
                alpha -= increment;
                yield return new WaitForSeconds(interval);
            }
        }
    }
}
