/*
 * Moves a pad vertically by following its assigned finger. Start converts the touch bounds, the
 * vertical limits and the button corners from world space to screen space once.
 * VersusFingerManager reads those values, assigns fingers through setFingerId and writes
 * initialPosition and currentPosition. FixedUpdate applies the finger's movement since the last
 * step in screen space, clamps it, and converts it back to a world y.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersusMoveWithTouch : MonoBehaviour {

	//Main camera to get screen point correspondence
	public Camera main;

	public ImpulseScaleUp scaleUp;

	[Header("The x-axis values between which touch is detected for this pad.")]
	public float leftTouchX;
	public float rightTouchX;

	[Tooltip("Max y value for a pad")]
	public float MaxY = 5f;

	[Tooltip("UI element that should not annoy while playing")]
	public DoSomethingOnTouchEnded doSomethingOnTouchEnded;

	public BallLauncherWithTouch LauncherWithTouch;

	[HideInInspector]
	public bool buttonIsClicked;

	[Tooltip("Button to hide")]
	public GameObject button;

	[HideInInspector]
	public float leftScreenX;
	[HideInInspector]
	public float rightScreenX;

	private Vector2 screenCenterForY;

	[HideInInspector]
	public int currentTouchFingerId;
	[HideInInspector]
	public Vector2 initialPosition;
	[HideInInspector]
	public Vector2 currentPosition;

	private float maxPositiveScreenY;
	private float maxNegativeScreenY;

	[HideInInspector]
	public Vector2 bottomLeftButton;
	[HideInInspector]
	public Vector2 topRightButton;

	protected Transform myTransform;
	
	void Start () {
		myTransform = transform;
		
		// Only the x of each of these screen points is kept, as the pad's touch bounds.
		Vector2 leftVec = main.WorldToScreenPoint(new Vector2(leftTouchX, 0f));
		Vector2 rightVec = main.WorldToScreenPoint(new Vector2(rightTouchX, 0f));
		leftScreenX = leftVec.x;
		rightScreenX = rightVec.x;

		screenCenterForY = new Vector2(0f, Screen.height / 2f);
		setFingerId(-1);

		// Taking the absolute value keeps the limits symmetric even if a negative MaxY is entered.
		MaxY = Mathf.Abs(MaxY);
		Vector2 worldPointPositive = new Vector2(0f, MaxY);
		maxPositiveScreenY = main.WorldToScreenPoint(worldPointPositive).y;
		// Mirroring the world point gives the lower limit. For example, MaxY 5 maps world y 5 and
		// -5 to the two screen bounds.
		maxNegativeScreenY = main.WorldToScreenPoint(worldPointPositive * -1f).y;

		//Due to buttons having different shapes
		if (button != null) {
			Vector3[] corners = new Vector3[4];
			// GetWorldCorners fills the corners clockwise from bottom-left, so index 0 is
			// bottom-left and index 2 is top-right.
			button.GetComponent<RectTransform>().GetWorldCorners(corners);

			bottomLeftButton = main.WorldToScreenPoint(corners[0]);
			topRightButton = main.WorldToScreenPoint(corners[2]);
		}
	}

	public void setFingerId (int fingerId) {
		currentTouchFingerId = fingerId;
		if (doSomethingOnTouchEnded != null) {
			// The UI element is told true when the pad is released and false when a finger takes
			// it.
			doSomethingOnTouchEnded.doThatThing(currentTouchFingerId == -1);
			buttonIsClicked = false;
		}
	}

	void FixedUpdate () {
		if (currentTouchFingerId != -1) {
			
			// The finger's screen movement since the previous physics step.
			Vector2 movementVec = currentPosition - initialPosition;
			Vector2 incomingScreen = (Vector2)main.WorldToScreenPoint(myTransform.position) + movementVec;

			if (incomingScreen.y > maxPositiveScreenY) {
				// Only y matters here, because the x set on this line is discarded when converting
				// back below.
				incomingScreen = new Vector2(screenCenterForY.x, maxPositiveScreenY);
			} else if (incomingScreen.y < maxNegativeScreenY) {
				incomingScreen = new Vector2(screenCenterForY.x, maxNegativeScreenY);
			}

			myTransform.position = new Vector3(myTransform.position.x, main.ScreenToWorldPoint(incomingScreen).y, 0f);
			// Consuming the delta stops the same movement from being applied again on the next
			// step.
			initialPosition = currentPosition;
			
		}
	}

	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.CompareTag("Bullet")) {
			if (scaleUp != null)
				scaleUp.DoPulse();
		}
	}
}
