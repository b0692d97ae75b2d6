/*
 * Plays one-shot sound effects for game events on a single required AudioSource. Every clip plays
 * at the shared volume except pad bounces, which use a fixed 0.1.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class GameAudioManager : MonoBehaviour {
	[Header("Bomb explosion clips")]
	public AudioClip BombExplosion;

	[Header("Pick-ups clips")]
	public AudioClip GotCoin;
	public AudioClip GotBomb;

	[Header("Enemy clips")]
	public AudioClip EnemyHit;
	public AudioClip EnemyDeath;
	
	[Header("Ball clips")]
	public AudioClip BallDestroyed;

	[Header("Pad clips")]
	public AudioClip PadBounce;
	
	[Header("Game state clips")]
	public AudioClip GameOver;
	
	public float volume = 0.2f;
	private AudioSource source;

	/// <summary>
	/// source is assigned only here, so the Play methods need Start to have run first.
	/// </summary>
	void Start() { source = GetComponent<AudioSource>(); }

	public void PlayBombExplosion() {
		source.PlayOneShot (this.BombExplosion, volume);
	}
	
	public void PlayGotCoin() {
		source.PlayOneShot (GotCoin, volume);
	}
	
	public void PlayGotBomb() {
		source.PlayOneShot (GotBomb, volume);
	}

	public void PlayEnemyHit ()
	{
		// The source's own pitch is kept and put back after the call, so later clips use their
		// configured pitch. Only this call is made at a pitch equal to Time.timeScale.
		float buffer = source.pitch;
		source.pitch = Time.timeScale;
		source.PlayOneShot(EnemyHit, volume);
		source.pitch = buffer;
	}

	public void PlayEnemyDeath ()
	{
		// Same pitch handling as the enemy hit sound.
		float buffer = source.pitch;
		source.pitch = Time.timeScale;
		source.PlayOneShot(EnemyDeath, volume);
		source.pitch = buffer;
	}

	public void PlayBallDestroyed ()
	{
		source.PlayOneShot(BallDestroyed, volume);
	}

	public void PlayPadBounce ()
	{
		source.PlayOneShot(PadBounce, 0.1f);
	}

	public void PlayGameOver ()
	{
		source.PlayOneShot(GameOver, volume);
	}

}
