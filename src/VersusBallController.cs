/*
 * Ball for two-player mode. FixedUpdate rescales the velocity to maxSpeed after a speed change or
 * a hit, or else keeps a respawned ball pinned beside its pad. Hitting a Lose Field costs a life
 * on that side, then either respawns the ball from that border or raises OnDestroyed.
 */
using UnityEngine;

public class VersusBallController : AcceleratingBallController {

	protected override void FixedUpdate() {
		if (changedSpeed || (!respawned && collided)) {
			// Direction is kept and the magnitude is forced. For example, velocity (3,4) at
			// maxSpeed 10 becomes (6,8).
			myBody.velocity = myBody.velocity.normalized * maxSpeed;
			changedSpeed = false;
			collided = false;
		}
		else if (respawned && tiedTo != null) {
			myTransform.position = tiedTo.transform.position;

			if (tiedTo == LeftPad) myTransform.position += new Vector3(respawnOffset, 0f);
			else if (tiedTo == RightPad) myTransform.position -= new Vector3(respawnOffset, 0f);
		}
	}

	protected override void OnCollisionEnter2D(Collision2D other){
		collided = true;
		if (other.gameObject.CompareTag("Lose Field")) {
			OnLifeLost.Invoke();
			lastHitBorder = other.gameObject; //Necessary for respawn position
			resetSpeed();
			bool stillRemainingLives = true;
			if (other.gameObject == LeftBorder) {
				stillRemainingLives = VersusWarGameManager.gameManager.loseLifeLeft();
			}
			else if (other.gameObject == RightBorder) {
				stillRemainingLives = VersusWarGameManager.gameManager.loseLifeRight();
			}
			if (stillRemainingLives) startBy(other.gameObject);
			else OnDestroyed.Invoke();
		}
		else {
			if (other.gameObject.CompareTag(ENEMY_TAG)) OnMonsterHit.Invoke();
			OnHit.Invoke();
		}
	}
}
