/*
 * Polls every frame until each listed object is inactive, then fires OnAllDestroyed once and
 * disables itself.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutorialOnArmyDestroyed : MonoBehaviour {

	public GameObject[] children;

	public UnityEvent OnAllDestroyed;

	int count;

	void Update () {
		count = 0;
		foreach (GameObject child in children) {
			if (!child.activeSelf) count++;
		}

		// An empty array matches on the first frame.
		if (count == children.Length) {
			Debug.Log("gnana");
			OnAllDestroyed.Invoke();
			enabled = false;
		}
	}
}
