/*
 * Plays the music or siren clip through the one required AudioSource, only when GameControl
 * reports that category on; since both share the source, starting one replaces the other.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TutorialAudio : MonoBehaviour {

	[Header("Background music")]
	public AudioClip Music;
	[Header("Siren audio")]
	public AudioClip Siren;

	AudioSource source;

	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
	}
	
	public void PlayMusic(float volume = 0.3f) {
		if (GameControl.control.isAudioOn(GameAudio.MUSIC)) {
			// Covers calls made before Start has assigned the source.
			if(source == null) {
				source = GetComponent<AudioSource>();
			}
			source.clip = Music;
			source.volume = volume;
			source.Play();
		}
	}

	public void PlaySiren(float volume = 0.3f) {
		if (GameControl.control.isAudioOn(GameAudio.FX)) {
			source.clip = Siren;
			source.volume = volume;
			source.Play();
		}
	}
}
