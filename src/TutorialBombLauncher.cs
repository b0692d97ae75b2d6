/*
 * Tutorial hook that forwards bomb grants to the shared game manager.
 */
using UnityEngine;

public class TutorialBombLauncher : MonoBehaviour {

	public BombLauncher bombLauncher;
	
	public void addBomb(bool updateText = true) {
		GameManager.gameManager.addBomb(updateText);
	}
}
