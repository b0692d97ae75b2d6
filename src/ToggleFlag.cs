/*
 * Raises the buttonIsClicked flag on the linked MoveWithTouch when Toggle is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleFlag : MonoBehaviour {
    public MoveWithTouch moveWithTouch;

    public void Toggle() {
        moveWithTouch.buttonIsClicked = true;
    }
}
