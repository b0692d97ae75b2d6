using UnityEngine;

public class TouchCoordinates : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
            // Logs where the mouse or first touch was pressed, in screen pixels.
            Debug.Log((Vector2)Input.mousePosition);
        }
	}
}
