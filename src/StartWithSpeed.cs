/*
 * Gives the Rigidbody2D the Inspector velocity once, at start.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class StartWithSpeed : MonoBehaviour {
    public Vector2 Speed = Vector2.right;

    void Start () {
        GetComponent<Rigidbody2D>().velocity = Speed;
    }
}
