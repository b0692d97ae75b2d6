/*
 * Adds OnEnableAnimate at Start, then removes itself so this runs once.
 */
using UnityEngine;

public class AddOnStart: MonoBehaviour
{
	void Start ()
    {
        gameObject.AddComponent<OnEnableAnimate>();
        Destroy(this);

    }
}
