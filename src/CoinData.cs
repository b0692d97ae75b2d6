/*
 * Serializable holder for an integer coin count plus a dummy integer.
 */
using UnityEngine;

[System.Serializable]
class CoinData
{
    public int dummy;
    public int coins;
}
