/*
 * Starts the match when the first touch ends between two x positions. Update then runs the state
 * manager and shows the spawners.
 */
using UnityEngine;

public class VersusStartingBall : MonoBehaviour {

    public VersusStateManager stateManager;

    public GameObject SpawnerContainer;

	public Vector2 TouchStart = new Vector2(-6f, 0f);
	
	public Vector2 TouchEnd = new Vector2(6f, 0f);

	void Start () {
		// The inspector values are world points. After Start, the same fields hold screen
		// coordinates, and only their x is compared.
		TouchStart = Camera.main.WorldToScreenPoint(TouchStart);
		TouchEnd = Camera.main.WorldToScreenPoint(TouchEnd);
	}

    void Update () {
        if (touched()) {
            stateManager.run();
            if (SpawnerContainer != null) SpawnerContainer.SetActive(true);
	    }
    }

    bool touched() {
        return Input.touchCount > 0 && 
            Input.GetTouch(0).phase == TouchPhase.Ended && 
            Input.GetTouch(0).position.x > TouchStart.x && Input.GetTouch(0).position.x < TouchEnd.x;
    }
}
