/*
 * Punches the object's rotation about x by amount.x over time seconds with iTween, and resets it
 * to identity on completion.
 */
using System.Collections;
using UnityEngine;

public class ImpulseRotation : MonoBehaviour
{    
    public Vector3 amount;
    public float time;

    Hashtable hash;
    
	void Start()
	{
        hash = iTween.Hash("time", time, "x", amount.x, "oncomplete", "reset");
    }

    public void pulse()
    {
        iTween.Stop(this.gameObject);
        reset();
        // Deferred briefly so the punch starts after the stop and reset.
        Invoke("doAnimation", 0.001f);
    }

    void doAnimation()
    {
        iTween.PunchRotation(this.gameObject, hash);
    }

    void reset()
    {
        transform.rotation = Quaternion.identity;
    }
}
