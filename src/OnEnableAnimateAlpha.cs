/*
 * On enable, fades the object from fromColor to its current colour over time. On disable, it stops
 * the object's tweens so an unfinished fade does not carry over.
 */
using UnityEngine;

public class OnEnableAnimateAlpha : MonoBehaviour{
    public Color fromColor;
    public float time = 0.3f;
    public bool ignoreTimeScale = true;


    private void OnEnable(){
        var args = iTween.Hash("color", fromColor, "time", time, "ignoretimescale", ignoreTimeScale);
        iTween.ColorFrom(gameObject, args);
    }

    private void OnDisable(){
        iTween.Stop(gameObject);
    }
}
