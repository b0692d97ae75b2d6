/*
 * Moves the ball and parks it on pads. Start sends it right at maxSpeed. FixedUpdate restores
 * maxSpeed after each collision in play, or keeps a parked ball on its pad. Hitting a Lose Field
 * costs a life through GameManager.loseLife, then parks the ball on that side's pad or fires
 * OnDestroyed. launch frees the ball and fires it horizontally.
 */
using UnityEngine;
using UnityEngine.Events;

public class BallController : MonoBehaviour
{
	public float maxSpeed;

	public GameObject LeftPad;
	public GameObject RightPad;

	public GameObject LeftBorder;
	public GameObject RightBorder;

    public Collider2D AntiBug;

    public float respawnOffset = 1;

	public UnityEvent OnLifeLost;
	public UnityEvent OnDestroyed;
	public UnityEvent OnAttachedToPad;
	public UnityEvent OnLaunch;
	public UnityEvent OnMonsterHit;
	public UnityEvent OnPadHit;
	public UnityEvent OnHit;


	protected Vector2 initial;
    /// <summary>
    /// Set by every collision and consumed by FixedUpdate to reset the speed.
    /// </summary>
    protected bool collided;
    /// <summary>
    /// True from startBy until launch, while the ball is parked.
    /// </summary>
    protected bool respawned;

    protected Rigidbody2D myBody;

    /// <summary>
    /// Ties the ball to a pad's Rigidbody2D while parked.
    /// </summary>
    public FixedJoint2D joint;

    public GameObject tiedTo;
    protected GameObject lastHitBorder;
    protected Transform myTransform;

    protected const string ENEMY_TAG = "Enemy";

    protected virtual void Start()
    {

        myTransform = transform;
        // Gives startByLastPad a border before any life has been lost.
        lastHitBorder = RightBorder;

        initial = new Vector2(1, 0);
        myBody = GetComponent<Rigidbody2D>();
        // For example, maxSpeed 8 gives a velocity of (8, 0).
        myBody.velocity = initial * maxSpeed;
        collided = false;
        respawned = false;
        free();
    }

    protected virtual void FixedUpdate()
    {
        if(!respawned && collided)
        {
            // Keeps the direction but restores the magnitude. For example, with maxSpeed 10 a
            // velocity of (3, 4) becomes (6, 8).
            myBody.velocity = myBody.velocity.normalized * maxSpeed;
            collided = false;
        }
        
        else if(respawned && tiedTo != null)
        {
            // The position is copied each physics step as well, offset by respawnOffset: plus for
            // LeftPad, minus for RightPad.
            myTransform.position = tiedTo.transform.position;
            if(tiedTo == LeftPad)
            { myTransform.position += new Vector3(respawnOffset, 0); }
            
            else if (tiedTo == RightPad)
            { myTransform.position -= new Vector3(respawnOffset, 0); }
        }
    }

    protected virtual void OnCollisionEnter2D(Collision2D other)
    {
        collided = true;

        if (other.gameObject.CompareTag("Lose Field"))
        {
			OnLifeLost.Invoke();

            // Remembered so that startByLastPad can re-park the ball on this side.
            lastHitBorder = other.gameObject;

            // A true result re-parks the ball on this border's pad. A false result fires
            // OnDestroyed.
            bool notLost = GameManager.gameManager.loseLife();
            if (notLost)
            { startBy(other.gameObject); }
            
            else
            {
                OnDestroyed.Invoke();
            }
        }

        else
        {
            if (other.gameObject.CompareTag(ENEMY_TAG))
            {   OnMonsterHit.Invoke();  }

            // Every collision that is not a Lose Field fires OnHit. Enemy hits fire OnMonsterHit
            // first.
            OnHit.Invoke();
        }
    }

    protected void OnTriggerEnter2D(Collider2D other)
    {
        // Enemies carrying ThreequarterEnemyController are killed through the trigger. A trigger
        // with AntiBug re-parks the ball at the last border.
        if (other.gameObject.CompareTag(ENEMY_TAG)
            && other.gameObject.GetComponent<ThreequarterEnemyController>() != null) 
        {
            other.gameObject.GetComponent<ThreequarterEnemyController>().die();
            OnHit.Invoke();
        }

        else if (other == AntiBug)
        {
            Debug.Log("Strange event occurred");
            startByLastPad();
        }
    }


    public void startByLastPad()
    {
        // A null border falls back to RightBorder.
        if (lastHitBorder == null)
        { lastHitBorder = RightBorder;  }

        startBy(lastHitBorder);
    }

    public void startBy(GameObject border)
    {
        respawned = true;
        collided = false;

        float borderOffset = 0;

        GameObject side;


		if (border == LeftBorder)
        {
            side = LeftPad;
            // Parenting to the pad first makes setLocalPosition place the ball in the pad's space.
            // SetParent(null) then keeps that world position.
            myTransform.SetParent(LeftPad.transform);
            borderOffset = respawnOffset;
        }

		else if (border == RightBorder)
        {
            side = RightPad;
            myTransform.SetParent(RightPad.transform);
            borderOffset = -respawnOffset;
        }

        else
        {
            // For any other border only the joint is cleared. respawned stays true and the ball is
            // not moved.
            Debug.Log(border);
            joint.enabled = false;
            joint.connectedBody = null;
            return;
        }

        setLocalPosition(borderOffset, 0f);
        myTransform.SetParent(null);


        tieTo(side);
        myBody.velocity = Vector2.zero;
        // The collider stays off while parked, and launch turns it back on.
        GetComponent<CircleCollider2D>().enabled = false;
        OnAttachedToPad.Invoke();
    }

	
    public void setPosition(float x, float y)
    {
        myTransform.position = new Vector2(x, y);
    }

	public void setPosition(Vector2 position)
	{
		myTransform.position = position;
	}

    public void setLocalPosition(float x, float y)
    {
        myTransform.localPosition = new Vector2(x, y);
    }

    public void startAfterLosing(int whichSide)
    {
    }

    protected void free()
    {
        // Clears the joint and tiedTo so FixedUpdate stops following a pad.
        joint.connectedBody = null;
        joint.enabled = false;
        tiedTo = null;
    }

    /// <summary>
    /// The pad must have a Rigidbody2D, since its gameObject is read from it.
    /// </summary>
    private void tieTo(Rigidbody2D other)
    {
        joint.enabled = true;
        joint.connectedBody = other;
        tiedTo = other.gameObject;
    }

    private void tieTo(GameObject other)
    {
        tieTo(other.GetComponent<Rigidbody2D>());
    }

    public bool isRespawned()
    {
        return respawned;
    }

	public virtual void launch(int direction)
	{
        respawned = false;
        collided = false;
        GetComponent<CircleCollider2D>().enabled = true;
        free();

        // Mathf.Sign gives 1 for zero or positive values. For example, direction -3 gives
        // (-maxSpeed, 0).
        myBody.velocity = new Vector2(maxSpeed, 0) * Mathf.Sign(direction);
		OnLaunch.Invoke();
	}
}
