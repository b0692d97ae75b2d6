/*
 * Plays an iTween punch-scale on request. Any running tween is stopped and the scale captured at
 * Start is restored first, so repeated pulses do not compound.
 */
using UnityEngine;

public class ImpulseScaleUp : MonoBehaviour
{

    private System.Collections.Hashtable args;
    private Vector3 normalScale;
    public Vector3 amount = new Vector3(0.15f, 0.15f, 0f);
    public float time = 1f;

    private void Start(){
        normalScale = transform.localScale;
        args = new System.Collections.Hashtable();
        args.Add("amount", amount);
        args.Add("time", time);
    }

    public void DoPulse(){
        iTween.Stop(gameObject);
        transform.localScale = normalScale;
        // The punch is started through a short Invoke delay after the stop and reset rather than
        // in the same call.
        Invoke("pulse", 0.01f);
       

    }

    private void pulse(){
        iTween.PunchScale(gameObject, args);
    }
}
