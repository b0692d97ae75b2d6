using UnityEngine;

/// <summary>
/// The lines of one dialogue, named after its object; with localization on, each line is a key.
/// </summary>
public class Dialogue : MonoBehaviour {
    public string[] sentences;
}
