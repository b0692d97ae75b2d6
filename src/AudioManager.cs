/*
 * At Start, pauses this object's AudioSource when GameControl reports WhichAudio is off. This
 * component never resumes it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
    public GameAudio WhichAudio;

	void Start ()
    {
        if(!GameControl.control.isAudioOn(WhichAudio))
        {
            GetComponent<AudioSource>().Pause();
        }
	}
}
