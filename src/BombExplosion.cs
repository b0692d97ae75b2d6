using UnityEngine;

public class BombExplosion : MonoBehaviour
{
    public string ENEMY_TAG = "Enemy";

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag(ENEMY_TAG))
        {
            // Every Enemy-tagged object needs a destroy script of any kind. Pooled enemies leave
            // through PutMeInPool.die, and others are just deactivated.
            other.gameObject.GetComponent<PlayEffectInterface>().PlayEffect();
            if (other.gameObject.GetComponent<PutMeInPool>())
            {   other.gameObject.GetComponent<PutMeInPool>().die();  }
            else
            {   other.gameObject.SetActive(false);  }
        }
    }
}
