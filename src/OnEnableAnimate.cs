/*
 * Plays an iTween punch-scale every time the object is enabled. The static amount and time are
 * shared by every instance and by OnNotFirstEnableAnimate. ignoretimescale keeps the punch running
 * while time is frozen.
 */
using UnityEngine;

public class OnEnableAnimate : MonoBehaviour{
    private System.Collections.Hashtable args;
    public static Vector3 amount = new Vector3(0.1f, 0.1f, 0f);
    public static float time = 0.5f;
    private bool ignoreTimeScale = true;


    private void OnEnable(){
        // Built on the first enable, so later changes to the shared amount or time do not reach
        // this instance.
        if (args == null){
            args = iTween.Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time,
                "ignoretimescale", ignoreTimeScale);
        }

        iTween.PunchScale(gameObject, args);
    }
}
