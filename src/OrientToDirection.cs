/*
 * Each physics step, turns the chosen axis toward the Rigidbody2D's direction of travel through
 * Utils.SetAxisTowards. When FlipOnY is set, it also flips the sprite vertically so it stays
 * upright when moving against the side it faces. The body falls back to one on this object if none
 * is assigned.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class OrientToDirection : MonoBehaviour{
    public Enums.Directions lookAxis;
    public bool FlipOnY;
    public Rigidbody2D body;
    private SpriteRenderer spriteRenderer;

    private Transform myTransform;
    private Vector2 direction;

    // Start is called before the first frame update
    private void Start(){
        myTransform = transform;
        if (body == null){
            body = GetComponent<Rigidbody2D>();
        }

        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate(){
        // A zero velocity normalizes to a zero vector, which is what the axis helper then
        // receives.
        direction = body.velocity.normalized;
        if (FlipOnY){
            // A pad looking Left flips when moving right; any other look axis flips when moving
            // left, so a velocity x of -2 flips it and 2 does not.
            if (lookAxis != Enums.Directions.Left){
                spriteRenderer.flipY = direction.x < 0;
            }
            else{
                spriteRenderer.flipY = direction.x > 0;
            }
        }

        Utils.SetAxisTowards(lookAxis, myTransform, direction);
    }
}
