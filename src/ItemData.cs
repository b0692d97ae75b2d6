/*
 * Serializable pair of integer counts, lives and bombs, as public fields.
 */
using UnityEngine;

[System.Serializable]
class ItemData
{
    public int lives;
    public int bombs;
}
