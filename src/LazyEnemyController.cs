/*
 * An enemy that sits still, then repeatedly launches itself toward the world origin, and removes
 * itself a few seconds after leaving the kill field while still moving. Update runs either the
 * destroy countdown or the idle timer, never both in one frame. OnTriggerExit2D switches it from
 * the idle timer to the countdown.
 */
using UnityEngine;

public class LazyEnemyController : MonoBehaviour {

	public RawDestroyScript destroyScript;

	public float DestroyTime = 4f;

	[Tooltip("How many seconds it remains still before moving towards the field?")]
	public float LazynessTimer = 2f;

	[Tooltip("The force it launch itself with towards the center")]
	public float TravelForce = 8f;

	protected float timer;

	protected float destroyTimer;

	protected Rigidbody2D body;

	public Enums.Directions orientation = Enums.Directions.Down;

	protected bool toBeDestroyed;
	
	protected virtual void Start(){
		body = GetComponent<Rigidbody2D>();
		timer = 0f;
		destroyTimer = 0f;
		toBeDestroyed = false;
	}

	void Update () {
		if (toBeDestroyed) {
			destroyTimer += Time.deltaTime;
			if (destroyTimer >= DestroyTime){
				die();
			}
		} else if (LazynessTimer > 0f && body.velocity == Vector2.zero) {
			timer += Time.deltaTime;
			
			if (timer > LazynessTimer){
				// Subtracting instead of zeroing keeps the overshoot, so the next push is not
				// delayed by frame timing.
				timer -= LazynessTimer;
				// The negated, normalized position points from here to the origin. For example, at
				// (3,4) the push direction is (-0.6,-0.8).
				Vector2 direction = -transform.position.normalized;
				
				body.AddForce(direction * TravelForce);
				Utils.SetAxisTowards(orientation, transform, direction);
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.tag.Equals("Lazy Killer Field") && body.velocity != Vector2.zero) {
			// With drag at zero, the enemy keeps its speed and carries on out while the countdown
			// runs.
			body.drag = 0f;
			toBeDestroyed = true;
		}
	}

	protected virtual void die(){
		if (destroyScript != null) destroyScript.PlayEffect();
		Destroy(gameObject);
	}
}
