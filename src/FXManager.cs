/*
 * At Start, mutes this object's AudioSource when GameControl reports the chosen audio channel off,
 * and disables play-on-awake.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class FXManager : MonoBehaviour {
	public GameAudio WhichAudio = GameAudio.FX;

	void Start ()
	{
		GetComponent<AudioSource>().mute = !GameControl.control.isAudioOn(WhichAudio);
		GetComponent<AudioSource>().playOnAwake = false;
	}
}
