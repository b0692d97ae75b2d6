/*
 * Plays ClickAudio one-shot at volume scale 0.2 through the AudioSource fetched in Start.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MenuAudio : MonoBehaviour {

	public AudioClip ClickAudio;

	AudioSource source;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource>();
	}
	
	public void PlayClick() {
		source.PlayOneShot(ClickAudio, 0.2f);
	}
}
