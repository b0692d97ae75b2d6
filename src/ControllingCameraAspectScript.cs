/*
 * Shrinks this camera's viewport rect so the picture keeps the AspectX:AspectY shape on any
 * screen, with bars filling the rest.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour {
	public float AspectX = 16;
	public float AspectY = 9;
	
	void Start () 
	{
		float desiredRatioX = AspectX / AspectY;
		float currentScreenRatioX = (float)Screen.width / (float)Screen.height;
		float ratio = currentScreenRatioX / desiredRatioX;
		
		Camera cam = GetComponent<Camera>();
		// The screen is narrower than the target, so the rect keeps full width and a shorter,
		// vertically centred height. For example, 4:3 against 16:9 gives ratio 0.75, height 0.75
		// and y 0.125.
		if (ratio < 1f)
		{
			Rect rect = cam.rect;
			rect.width  = 1.0f;
			rect.height = ratio;
			rect.x = 0;
			rect.y = (1.0f - ratio) / 2.0f;
			cam.rect = rect;
		}
		else
		{
			// The screen is wider, so the ratio is inverted to get a width below 1, and that width
			// is centred horizontally.
			ratio = 1f / ratio;
			Rect rect = cam.rect;
			rect.width = ratio;
			rect.height  = 1.0f;
			rect.x = (1.0f - ratio) / 2.0f;
			rect.y = 0;
			cam.rect = rect;
		}
	}
}
