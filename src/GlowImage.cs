/*
 * Pulses the Image's alpha forever, keeping its RGB. The alpha rises from StartingAlpha toward
 * EndingAlpha by increment every interval seconds, then falls back the same way. The speed of the
 * pulse depends on both increment and interval, and the range on the two alpha bounds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class GlowImage : MonoBehaviour
{
    private Image myImage;
    public float StartingAlpha = 0.8f;
    public float EndingAlpha = 1f;
    public float increment = 0.1f;
    public float interval = 0.1f;

    private void Start(){
        myImage = GetComponent<Image>();


        StartCoroutine(Glow());
    }

    private IEnumerator Glow(){
        while (true){
            var alpha = StartingAlpha;
            // Stops once the next step would exceed EndingAlpha, so the top value may never be set
            // inside this loop.
            while (alpha <= EndingAlpha){
                myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, alpha);
                alpha += increment;
                yield return new WaitForSeconds(interval);
            }

            // Snaps to the exact peak before descending, since the rising loop can stop short of
            // it.
            alpha = EndingAlpha;
            myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, alpha);
            while (alpha >= StartingAlpha){
                myImage.color = new Color(myImage.color.r, myImage.color.g, myImage.color.b, alpha);
                alpha -= increment;
                yield return new WaitForSeconds(interval);
            }
        }
    }
}
