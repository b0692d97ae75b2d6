/*
 * Raises OnTriggerEnter only when the entering collider is the one assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutorialOnTriggerEnter2D : MonoBehaviour {

	public Collider2D otherCollider;

	public UnityEvent OnTriggerEnter;

	void OnTriggerEnter2D(Collider2D other) {
		if (other == otherCollider) OnTriggerEnter.Invoke();
	}
}
