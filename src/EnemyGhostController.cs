/*
 * Alternates an enemy between vulnerable and invulnerable phases on a timer. After
 * InvulnerableCooldown seconds in the Default layer it moves to the Invulnerable layer with a
 * tinted colour for InvulnerableDuration seconds, then switches back. OnEnable restarts the cycle
 * in the vulnerable phase.
 */
using UnityEngine;

public class EnemyGhostController : MonoBehaviour
{
	[Tooltip("Seconds between two invincible phases")]
	public float InvulnerableCooldown = 5;
	[Tooltip("invincible phase duration in seconds")]
	public float InvulnerableDuration = 2;
	[Tooltip("Sprite color during vulnerable phase")]
	public Color VulnerableColor = Color.white;
	[Tooltip("Sprite color during invulnerable phase")]
	public Color InvulnerableColor = Color.clear;

	private float timer;
	private bool invulnerable;
	public SpriteRenderer mySpriteRenderer;

	private int vulnerableLayer;
	private int invulnerableLayer;
	
	void Awake ()
	{
		if (mySpriteRenderer == null)
		{
			mySpriteRenderer = GetComponent<SpriteRenderer>();
		}

		// Layer indices are looked up once here, and NameToLayer returns -1 for a layer name the
		// project does not define.
		vulnerableLayer = LayerMask.NameToLayer("Default");
		invulnerableLayer = LayerMask.NameToLayer("Invulnerable");
	}

	void OnEnable ()
	{
		timer = 0;
		makeMeVulnerable ();
	}
	
	void Update ()
	{
		// The timer is zeroed at each switch, so time past the threshold is dropped. With the
		// defaults the cycle is 5 s vulnerable, then 2 s invulnerable.
		timer += Time.deltaTime;
		if (invulnerable)
		{
			if (timer >= InvulnerableDuration)
			{
				makeMeVulnerable();
				timer = 0;
			}
		}
		else 
		{
			if (timer >= InvulnerableCooldown)
			{
				makeMeInvulnerable();
				timer = 0;
			}
		}
	}

	private void makeMeVulnerable()
	{
		gameObject.layer = vulnerableLayer;
		// Lerp with t = 1 yields VulnerableColor exactly.
		mySpriteRenderer.color = Color.Lerp(InvulnerableColor, VulnerableColor, 1f);
		invulnerable = false;
	}

	private void makeMeInvulnerable()
	{
		gameObject.layer = invulnerableLayer;		
		// Goes 35% of the way toward InvulnerableColor. With the defaults, white to clear gives
		// (0.65, 0.65, 0.65, 0.65).
		mySpriteRenderer.color = Color.Lerp(VulnerableColor, InvulnerableColor, 0.35f);
		invulnerable = true;
	}
}
