/*
 * Waits in real time, unaffected by timeScale, then advances this object's TutorialEvent to the
 * next step.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(TutorialEvent))]
public class TutorialWait : MonoBehaviour {

	public float waitTime = 2.5f;
	
	public void WaitAndGo() {
		StartCoroutine("waitandgo");
	}
	
	IEnumerator waitandgo() {
		yield return new WaitForSecondsRealtime(waitTime);
		GetComponent<TutorialEvent>().nextEvent();
	}

}
