/*
 * Plays the same punch-scale as OnEnableAnimate, using its shared amount and time, but skips the
 * first enable. The object therefore appears without animation at startup and punches on every
 * later re-enable.
 */
using UnityEngine;

public class OnNotFirstEnableAnimate : MonoBehaviour{
    private System.Collections.Hashtable args;
    private bool firstEnable = true;
    private bool ignoreTimeScale = true;


    private void OnEnable(){
        if (firstEnable){
            firstEnable = false;
        }
        else{
            // The arguments are captured on the second enable, so later changes to the shared
            // values do not reach this instance.
            if (args == null){
                args = iTween.Hash("x", OnEnableAnimate.amount.x, "y", OnEnableAnimate.amount.y, "z",
                    OnEnableAnimate.amount.z, "time", OnEnableAnimate.time, "ignoretimescale", ignoreTimeScale);
            }

            iTween.PunchScale(gameObject, args);
        }
    }
}
