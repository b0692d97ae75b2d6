/*
 * Drives the kill counter text. Plain sets replace the text; positive sets also play an iTween
 * scale punch and a colour fade from the positive colour. changeColor applies a fixed colour. The
 * Text is fetched lazily, so these calls work even when they arrive before the component's own
 * startup.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class KilledCounterText : MonoBehaviour{
    private Text myText;
    /// <summary>
    /// Built from TextAnimator's shared settings when the component is created; ignoretimescale
    /// keeps the fade running while time is frozen.
    /// </summary>
    private System.Collections.Hashtable positiveArgs = iTween.Hash("color", TextAnimator.positiveColor, "time", TextAnimator.time, "ignoretimescale", true);

    public void setKills(int count){
        setKills("" + count);
    }

    public void setKills(string count){
        if (myText == null){
            myText = GetComponent<Text>();
        }

        myText.text = count;
    }

    public void setPositiveKills(int count){
        setPositiveKills("" + count);
    }

    public void setPositiveKills(string count){
        if (myText == null){
            myText = GetComponent<Text>();
        }

        myText.text = count;
        iTween.PunchScale(gameObject, TextAnimator.amount, TextAnimator.time);
        iTween.ColorFrom(gameObject, positiveArgs);
    }


    public void changeColor(Color color){
        // Stops running tweens first, so a colour fade still playing cannot overwrite the new
        // colour.
        iTween.Stop(gameObject);
        if (myText == null){
            myText = GetComponent<Text>();
        }

        myText.color = color;
    }
}
