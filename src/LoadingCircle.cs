using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class LoadingCircle : MonoBehaviour {

	RectTransform rectComponent;

	public float rotateSpeed = 200f;

	// Use this for initialization
	void Start () {
		rectComponent = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes 200 one full turn per 1.8 seconds.
		rectComponent.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
	}
}
