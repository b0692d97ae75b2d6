/*
 * Plays the destroy effect, then removes the object, when die is called.
 */
using UnityEngine;

public class ThreequarterEnemyController : MonoBehaviour {

	public RawDestroyScript destroyScript;

	public virtual void die(){
		destroyScript.PlayEffect();
		Destroy(gameObject);
	}
}
