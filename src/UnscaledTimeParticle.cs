using UnityEngine;

/*
This script allows the particles to work at unscaled time.
In slow motion for example, the particles won't slow, they will keep a normal time speed.
*/
[RequireComponent(typeof(ParticleSystem))]
public class UnscaledTimeParticle : MonoBehaviour {

	ParticleSystem particles;

	// Use this for initialization
	void Start () {
		particles = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// Below 0.01, particles are advanced by real frame time, children included, without
		// restarting.
		if (Time.timeScale < 0.01f) particles.Simulate(Time.unscaledDeltaTime, true, false);
	}
}
