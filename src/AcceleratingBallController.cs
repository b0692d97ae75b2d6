/*
 * Ball control for physics steps: after a collision or a flagged speed change, the velocity keeps
 * its direction but is rescaled to maxSpeed. While respawned and tied to a pad, the ball follows
 * that pad instead. Hitting a "Lose Field" resets speed and costs a life, then either restarts
 * from that border or fires OnDestroyed.
 */
using UnityEngine;

public class AcceleratingBallController : BallController
{    
    public SpeedUp speedUp;

    [HideInInspector]
    public bool changedSpeed = false;

	override protected void Start()
	{
        base.Start();

        speedUp = GetComponent<SpeedUp>();
        if(speedUp != null)
            speedUp.buildUpSpeed();
    }

    override protected void FixedUpdate()
    {
        // Both flags are cleared, so the rescale runs once per trigger. For example, velocity
        // (3,4) with maxSpeed 8 becomes (4.8,6.4).
        if (changedSpeed || (!respawned && collided)){
            myBody.velocity = myBody.velocity.normalized * maxSpeed;
            changedSpeed = false;
            collided = false;
        } else if (respawned && tiedTo != null){
            myTransform.position = tiedTo.transform.position;

            // The offset pushes the ball to the right of LeftPad and to the left of RightPad.
            if(tiedTo == LeftPad)
                myTransform.position += new Vector3(respawnOffset,0);
            else if (tiedTo == RightPad)
                myTransform.position -= new Vector3(respawnOffset, 0);
        }
    }

    override protected void OnCollisionEnter2D(Collision2D other)
    {

        collided = true;

        if (other.gameObject.CompareTag("Lose Field"))
        {
            OnLifeLost.Invoke();
            lastHitBorder = other.gameObject;
            
            // Speed is reset whether or not the game continues.
            resetSpeed();

            bool continueGame = GameManager.gameManager.loseLife();
            if (continueGame){
                startBy(other.gameObject);
            } else {
                OnDestroyed.Invoke();
            }
        } else {
            if (other.gameObject.CompareTag(ENEMY_TAG)){
                OnMonsterHit.Invoke();
            }
            OnHit.Invoke();
        }

    }

    public void resetSpeed()
    {
        if(speedUp != null){
            speedUp.resetSpeed();
        } else {
            // Without a SpeedUp component, maxSpeed falls back to a fixed 8.
            maxSpeed = 8;
        }
    }

    public override void launch(int direction)
    {
        if (speedUp != null)
        {
            // Build-up restarts on every launch, as well as once in Start.
            speedUp.buildUpSpeed();
        }
        base.launch(direction);
    }
}
