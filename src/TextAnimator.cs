/*
 * Animates a UI Text with iTween when its value changes: each setPositive, setNegative,
 * setIncrement or setDecrement call first resets the text to its neutral scale and colour with the
 * new string, then starts a punch-scale animation, with a green or red colour flash for positive
 * and negative. Resets are passed down to child TextAnimators while animateChildren is on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent(typeof(Text))]
public class TextAnimator : MonoBehaviour {
    public static Vector3 amount = new Vector3(0.2F, 0.2F, 0F);
    public static float time = 0.5F;
    public static Color positiveColor = Color.green;
    public static Color negativeColor = Color.red;

    /// <summary>
    /// Vector3.left and a zero-alpha colour mark these as unset; Awake then takes the starting
    /// scale and colour from the object.
    /// </summary>
    public Vector3 normalScale = Vector3.left;
    public Color normalColor = new Color(1F, 1F, 1F, 0F);

    private Text myText;

    private Hashtable positiveArgs;
    private Hashtable negativeArgs;

    private List<TextAnimator> children;
    public bool animateChildren = true;
    
    void Awake() {
        myText = GetComponent<Text>();

        if(normalColor.a == 0)
            normalColor = myText.color;

        if(normalScale.Equals(Vector3.left))
            normalScale = transform.localScale;

        positiveArgs = iTween.Hash(
            "color", positiveColor,
            "time", time,
            "ignoretimescale", true
            );
        negativeArgs = iTween.Hash(
            "color", negativeColor,
            "time", time,
            "ignoretimescale", true
            );
    }

    // Use this for initialization
    void Start () {
        if(children == null)
            initChildren();
    }

    private void initChildren() {
        if(animateChildren) {
            children = new List<TextAnimator>();
            // Only direct children are collected; deeper ones are reached through each child's own
            // list.
            for(int i = 0; i < transform.childCount; i++) {
                if(transform.GetChild(i).GetComponent<TextAnimator>()) {
                    children.Add(transform.GetChild(i).GetComponent<TextAnimator>());
                }
            }
        }
        // With no animated children the flag is cleared, so later calls skip the loop.
        if(animateChildren && children.Count == 0)
            animateChildren = false;
    }
    
    public void setNeutral(string t = null, bool isChild = false) {
        iTween.Stop(gameObject);

        // isChild skips this object's own text, scale and colour reset while still stopping its
        // tweens and resetting children.
        if(!isChild) {
            transform.localScale = normalScale;
            if(myText == null)
                myText = GetComponent<Text>();
            if(t != null)
                myText.text = t;
            myText.color = normalColor;
        }
        if(animateChildren) {
            if(children == null)
                initChildren();
            foreach(TextAnimator child in children) {
                child.setNeutral(null, false);
            }
        }
    }

    private void positiveAnimation() {
        // PunchScale jolts the scale by amount and settles back; ColorFrom starts the text at the
        // flash colour and fades to its current one.
        iTween.PunchScale(gameObject, amount, time);
        iTween.ColorFrom(gameObject, positiveArgs);
    }

    private void negativeAnimation() {
        iTween.PunchScale(gameObject, amount, time);
        iTween.ColorFrom(gameObject, negativeArgs);
    }

    private void incrementAnimation() {
        iTween.PunchScale(gameObject, amount, time);
    }

    private void decrementAnimation() {
        // Negating amount makes the punch shrink the text instead of growing it.
        iTween.PunchScale(gameObject, -amount, time);
    }

    public void setPositive(string t, bool isChild = false) {
        setNeutral(t, isChild);
        // Scheduled through Invoke with a tiny delay, so the animation runs only after setNeutral
        // has stopped earlier tweens and reset the text.
        Invoke("positiveAnimation", 0.00001F);
    }

    public void setNegative(string t, bool isChild = false) {
        setNeutral(t, isChild);
        Invoke("negativeAnimation", 0.00001F);
    }

    public void setIncrement(string t, bool isChild = false) {
        setNeutral(t, isChild);
        Invoke("incrementAnimation", 0.00001F);
    }

    public void setDecrement(string t, bool isChild = false) {
        setNeutral(t, isChild);
        Invoke("decrementAnimation", 0.00001F);
    }


}
