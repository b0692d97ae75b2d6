/*
 * Freezes scaled time; LoadLevel.Load restores it to normal speed before changing scene.
 */
using UnityEngine;

public class LastChanceAction : MonoBehaviour {
    public void LastChance(){
        Time.timeScale = 0;
    }
}
