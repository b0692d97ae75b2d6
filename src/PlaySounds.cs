/*
 * Plays the matching sound effect through the assigned GameAudioManager when this object collides
 * with something or enters a trigger, choosing the sound by tag or by enemy component.
 */
using UnityEngine;

public class PlaySounds : MonoBehaviour {
    [Header("Audio")]
    public GameAudioManager FX;

    public string EnemyTag = "Enemy";
    public string LoseFieldTag = "Lose Field";
    public string PadTag = "Pad";
    public string CoinTag = "Coin";
    public string BombTag = "Bomb";

    /// <summary>
    /// Tags are checked in the order enemy, pad, lose field; a collision with none of them plays
    /// nothing.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.CompareTag(EnemyTag)) {
            if(other.gameObject.GetComponent<ThreequarterEnemyController>() != null ||
                other.gameObject.GetComponent<LazyEnemyController>() != null) // Thats enemy dies on the first hit (OR THAT SLOW ONE)
                FX.PlayEnemyHit();
            else                                                            // Thats enemy dies on the second hit
                FX.PlayEnemyDeath();
        }
        else if(other.gameObject.CompareTag(PadTag)) {
            FX.PlayPadBounce();
        }
        else if(other.gameObject.CompareTag(LoseFieldTag)) {
            FX.PlayBallDestroyed();
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        // The component check runs before the tag checks, so a trigger object with this controller
        // plays the death sound even if it is tagged as a coin or bomb.
        if(other.gameObject.GetComponent<ThreequarterEnemyController>() != null) {
            FX.PlayEnemyDeath();
        }
        else if(other.gameObject.CompareTag(CoinTag)) {
            FX.PlayGotCoin();
        }
        else if(other.gameObject.CompareTag(BombTag)) {
            FX.PlayGotBomb();
        }
    }
}
