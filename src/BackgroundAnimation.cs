/*
 * At Start, gives each child's Rigidbody2D a velocity of Speed in a random direction.
 * Random.onUnitSphere is 3D, and the 2D velocity drops its z, so each speed is at most Speed. A
 * Speed of 0 leaves the children alone.
 */
using UnityEngine;

public class BackgroundAnimation : MonoBehaviour {

    public GameObject[] Childs;
    public float Speed;

	void Start ()
    {
        if (Speed != 0)
        {
            foreach (GameObject child in Childs)
            {
                child.GetComponent<Rigidbody2D>().velocity = UnityEngine.Random.onUnitSphere * Speed;
            }
        }
    }
}
