/*
 * Creates a new child copy of the particle prefab every time the object is enabled.
 */
using UnityEngine;

public class OnAwakeParticles : MonoBehaviour{
    public GameObject ParticlesPrefab;

    private void OnEnable(){
        Instantiate(ParticlesPrefab, transform);
    }
}
