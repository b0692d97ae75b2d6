/*
 * Forces the main camera's aspect to AspectX/AspectY and sizes its orthographic view from that
 * ratio.
 */
using UnityEngine;

public class CameraAdjust : MonoBehaviour {
	public float AspectX = 16;
	public float AspectY = 9;
	// Use this for initialization
	void Start () 
	{
		Camera cam = Camera.main;
	    cam.aspect = AspectX / AspectY;
	    // For example, 16:9 on a 1920x1080 view gives 5*16/9 ≈ 8.89, and 8.89*1080/1920 gives a
	    // size of 5.
	    float unitsize = 5f * AspectX / AspectY;
	    cam.orthographicSize = Mathf.Max(unitsize*cam.pixelHeight/cam.pixelWidth);
	}

}
