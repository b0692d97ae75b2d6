/*
 * Waits for a touch that ends inside the horizontal band between two world points, then switches
 * the game to running and enables the spawners.
 */
using UnityEngine;

public class StartingBall : MonoBehaviour {
    public StateManager stateManager;
    public GameObject SpawnerContainer;

    public Vector2 TouchStart = new Vector2(-6F, 0F);
    public Vector2 TouchEnd = new Vector2(6F, 0F);

    // Use this for initialization
    void Start () {
        // The world-space bounds are converted to screen space once, since touch positions are in
        // pixels.
        TouchStart = Camera.main.WorldToScreenPoint(TouchStart);
        TouchEnd = Camera.main.WorldToScreenPoint(TouchEnd);
    }
	
	// Update is called once per frame
	void Update () {

        if(touched()) {
            stateManager.run();
            SpawnerContainer.SetActive(true);
        }
	}

    private bool touched() {
        return (Input.touchCount > 0) 
            && Input.GetTouch(0).phase == TouchPhase.Ended
            && Input.GetTouch(0).position.x > TouchStart.x && Input.GetTouch(0).position.x < TouchEnd.x;
    }
}
