/*
 * Fires OnCollision when a 2D collision begins with the one assigned object, and ignores
 * collisions with anything else.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnCollision2D : MonoBehaviour{
    public GameObject otherObject;

    public UnityEvent OnCollision;


    private void OnCollisionEnter2D(Collision2D collision){
        if (collision.gameObject.Equals(otherObject)) OnCollision.Invoke();
    }
}
