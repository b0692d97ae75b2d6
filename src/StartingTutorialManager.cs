using UnityEngine;

public class StartingTutorialManager : MonoBehaviour {
    [Header("Touch areas")]
    public float transitionDuration = 3F;
    public Color currentColor;
    public Color startingColor;
    public Color lastColor;
 
    // start and end of the touch symbols
    [Header("Touch preview")]
    public Transform touchSymbolRight;
    [Header("Touch preview")]
    public Transform touchSymbolLeft;
    public Vector2 start;
    public Vector2 end;

    public float moveDuration = 3F;
    public float restartingDuration;
    private float t;

    // true if heading to end position, false if heading to start position
    private bool going = true;
    private Vector2 symbolPosition;
    private Vector2 minus1;

	// Use this for initialization
	void Start () {
        // Multiplying by (-1, 1) mirrors the left symbol across the y axis for the right one.
        minus1 = new Vector2(-1, 1);	
	}
	
	// Update is called once per frame
	void Update () {
        // Scaled time, so the preview freezes when time scale is zero.
        t += Time.deltaTime;

        // PingPong divided by its length gives a 0–1 fraction that goes back and forth every
        // transitionDuration seconds.
        currentColor = Color.Lerp(startingColor, lastColor, Mathf.PingPong(Time.time, transitionDuration) / transitionDuration);

        if(going) {
            // Checked before lerping, so on the switching frame t is 0 and the symbols jump back
            // to start.
            if(t >= moveDuration) {
                t = 0;
                going = false;
            }

            symbolPosition = Vector2.Lerp(start, end, t / moveDuration);

            touchSymbolLeft.localPosition = symbolPosition;
            touchSymbolRight.localPosition = Vector2.Scale(symbolPosition, minus1);
        } else if(t >= restartingDuration) {
            t = 0;
            going = true;
        }
	}
}
