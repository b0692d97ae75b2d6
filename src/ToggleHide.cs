/*
 * Button that arms or disarms a bomb: Toggle flips bombArmed and shows or hides the listed objects
 * to match, and each enable makes the button interactable only while GameManager reports bombs
 * left.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ToggleHide : MonoBehaviour {
    public GameObject[] ObjectsToToggle;

    private Button myButton;

    [HideInInspector]
    public bool bombArmed;

    private void Start() {
        myButton = GetComponent<Button>();
    }

    void OnEnable () {
        if(myButton == null)
            myButton = GetComponent<Button>();
        myButton.interactable = GameManager.gameManager.bombs > 0;
	}
	
	public void Toggle () {
        bombArmed = !bombArmed;

        foreach(GameObject obj in ObjectsToToggle) {
            obj.SetActive(bombArmed);
        }
	}
}
