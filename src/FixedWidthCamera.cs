using UnityEngine;

[RequireComponent(typeof(Camera))]
public class FixedWidthCamera : MonoBehaviour
{
	// This is the UNITY-generated orthographicSize value (do not edit the orthographicSize in unity)
	// We store it so we can calculate the difference at any aspect ratio compared to the design-time aspect ratio.
	private float DesignTimeOrthographicSize; 
	
	// we store the ratio at Edit Time, so we can calculate the width and adjust the orthographicSize of the camera at
	// run time
	private float DesignTimeAspectRatio; 
	public int DesignTimeScreenWidth = 320;
	public int DesignTimeScreenHeight = 480;
	public float MaxCropWorldUnits = 1.0f;
	
	void Awake()
	{
		DesignTimeOrthographicSize = GetComponent<Camera>().orthographicSize;
		DesignTimeAspectRatio = (float)DesignTimeScreenWidth / (float)DesignTimeScreenHeight;
	}
	
	void Update()
	{		
		float RuntimeAspectRatio = (float) Screen.width / (float) Screen.height;
		
		var runtimeOrthographicSize = DesignTimeOrthographicSize / (RuntimeAspectRatio / DesignTimeAspectRatio);
	
		Debug.Log(DesignTimeOrthographicSize + "/" + RuntimeAspectRatio + "/" + DesignTimeAspectRatio + "=" + runtimeOrthographicSize);

		// crop off the worldheight
		var heightToCrop = DesignTimeOrthographicSize - runtimeOrthographicSize;
		var heightToCropWorldUnits = heightToCrop * 2;
		
		if (heightToCropWorldUnits > MaxCropWorldUnits)
		{
			heightToCrop = MaxCropWorldUnits / 2; 
			runtimeOrthographicSize = DesignTimeOrthographicSize - heightToCrop;
		}
		
		GetComponent<Camera>().orthographicSize = runtimeOrthographicSize;
		var localPosition = GetComponent<Camera>().transform.localPosition;
		localPosition.y = heightToCrop;
		GetComponent<Camera>().transform.localPosition = localPosition;		
	}
}
