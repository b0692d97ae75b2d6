/*
 * Shows the stored enemy record from GameControl in this Text once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class RecordCounter : MonoBehaviour {
    private void Start() {
        GetComponent<Text>().text = GameControl.control.recordEnemies.ToString();
    }
}
