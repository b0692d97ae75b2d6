using UnityEngine;

/// <summary>
/// Each time the object is enabled it lives lifeTime seconds, then DestroyMe runs.
/// </summary>
public class TimedSelfDestruct : MonoBehaviour {
    [Tooltip("Seconds the object lives each time it is enabled")]
    public float lifeTime = 5f;

    private float timer;

    protected virtual void Start() {
        timer = 0f;
    }

    private void OnEnable() {
        timer = 0f;
    }

    private void Update() {
        timer += Time.deltaTime;
        if (timer >= lifeTime) {
            timer = 0f;
            DestroyMe();
        }
    }

    protected virtual void DestroyMe() {
        Destroy(gameObject);
    }
}
