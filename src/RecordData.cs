/*
 * Serializable record of five integer counters kept as public fields.
 */
using UnityEngine;

[System.Serializable]
class RecordData
{
    public int enemies;
    public int wanderers;
    public int threequarters;
    public int ghosts;
    public int lazies;
}
