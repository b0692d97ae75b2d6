/*
 * Serializable record pairing a lastClick DateTime with an integer impressions count.
 */
using UnityEngine;
using System;

[System.Serializable]
class DateData
{
	public DateTime lastClick;
	public int impressions;
}
