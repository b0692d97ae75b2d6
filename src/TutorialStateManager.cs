/*
 * Pauses and resumes the tutorial by zeroing Time.timeScale and disabling the listed animators.
 * The running scale is remembered between calls.
 */
using UnityEngine;

public class TutorialStateManager : MonoBehaviour {

	
	public Animator[] animators;

    public float scaleInRunningState = -1f;

	public void run() {
		// A negative value means no scale has been recorded yet, so the current scale is kept.
		if (scaleInRunningState < 0f) scaleInRunningState = Time.timeScale;
        Time.timeScale = scaleInRunningState;
		
		for (int i = 0; i < animators.Length; i++) animators[i].enabled = true;
	}

	public void pause() {
		// A second pause keeps the running speed recorded by the first.
		if (Time.timeScale > 0f) scaleInRunningState = Time.timeScale;
		Time.timeScale = 0f;
		
		for (int i = 0; i < animators.Length; i++) animators[i].enabled = false;
	}
}
