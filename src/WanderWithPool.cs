/*
 * Wander variant for pooled objects. Each enable restarts the direction-change coroutine from the
 * current position, and each disable stops it.
 */
using UnityEngine;

public class WanderWithPool : Wander {

	Coroutine changeDirectionRoutine;

	protected override void Start () {
		// Start is overridden so that it only clamps the interval to at least 0.1 seconds.
		if (directionChangeInterval < 0.1f) directionChangeInterval = 0.1f;
	}

	void OnEnable() {
		startingPoint = transform.position;
		changeDirectionRoutine = StartCoroutine(ChangeDirection());
	}

	void OnDisable() {
		if (changeDirectionRoutine != null) StopCoroutine(changeDirectionRoutine);
		changeDirectionRoutine = null;
	}
}
