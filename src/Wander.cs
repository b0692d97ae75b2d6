using System.Collections;
using UnityEngine;

/// <summary>
/// Moves the Rigidbody2D at speed in a random heading that changes every directionChangeInterval
/// seconds; once farther than range from startingPoint it heads back towards it.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class Wander : MonoBehaviour {
    public float speed = 2f;
    public float range = 3f;
    public float directionChangeInterval = 1f;

    [HideInInspector] public Vector2 startingPoint;

    protected virtual void Start() {
        if (directionChangeInterval < 0.1f) directionChangeInterval = 0.1f;
        startingPoint = transform.position;
        StartCoroutine(ChangeDirection());
    }

    protected IEnumerator ChangeDirection() {
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        while (true) {
            Vector2 offset = (Vector2)transform.position - startingPoint;
            Vector2 heading = offset.magnitude > range ? -offset.normalized : Random.insideUnitCircle.normalized;
            body.velocity = heading * speed;
            yield return new WaitForSeconds(directionChangeInterval);
        }
    }
}
