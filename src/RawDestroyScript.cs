/*
 * Spawns the explosion prefab, unrotated, at this object's current position whenever the effect is
 * played.
 */
using UnityEngine;

public class RawDestroyScript : MonoBehaviour, PlayEffectInterface {

	public GameObject ExplosionPrefab;

	public virtual void PlayEffect(){
		Instantiate(ExplosionPrefab, transform.position, Quaternion.identity);
	}
}
