using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class MyColorManager : MonoBehaviour {

	public StartingTutorialManager tutorialManager;

	SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame to follow tutorial colour changes; tutorialManager must be set.
		sprite.color = tutorialManager.currentColor;
	}
}
