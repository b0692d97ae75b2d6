/*
 * Fades a GUITexture in from transparent to the alpha it started with, in fixed steps.
 */
using UnityEngine;
using System.Collections;

public class Fade : MonoBehaviour
{
	public float duration;
	public float standStillDuration;
	public float fadingInterval;
	public GUITexture texture;
	
	private float fade;
	
	// Use this for initialization
	void Start ()
	{
		// This is the alpha step per tick. For example, duration 2 and interval 0.1 give 0.05 per
		// step, which reaches alpha 1 in about 20 steps.
		fade = fadingInterval / duration;
		StartCoroutine(FadeAway());
	}
	
	IEnumerator FadeAway()
	{
		float alpha = 0;
		float max = texture.color.a;
		while (alpha <= max)
		{
			texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, alpha);
			alpha += fade;
			yield return new WaitForSeconds(fadingInterval);
		}
		
		// The loop's last write can fall short of max, so alpha is pinned to max exactly here.
		alpha = max;
		texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, alpha);
	}
}
