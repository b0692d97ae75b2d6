/*
 * Moves a pad up and down to follow one tracked finger. Other code supplies the finger through
 * setFingerId and keeps initialPosition and currentPosition updated in screen pixels. Each physics
 * step applies the screen movement since the last step, clamps it between the screen heights of
 * plus and minus MaxY, and changes only the pad's world y. Start converts the world settings into
 * screen values once, so later camera or resolution changes are not picked up. The screen x range
 * and button corners are computed here for other code to read.
 */
using UnityEngine;
using UnityEngine.Events;

public class MoveWithTouch : MonoBehaviour{
    public Camera main;
    public ImpulseScaleUp scaleUp;

    [Header("The x-axis values between which touch is detected for this pad.")]
    public float leftTouchX = 0f;
    public float rightTouchX = 0f;

    /// <summary>
    /// Screen-space x of leftTouchX and rightTouchX, computed at Start and not read in this class.
    /// </summary>
    [HideInInspector] public float leftScreenX;
    [HideInInspector] public float rightScreenX;

    private Vector2 screenCenterForY;

    [Tooltip("Max y value for a pad")] public float MaxY = 5f;

    /// <summary>
    /// -1 means no finger is currently tracked.
    /// </summary>
    [HideInInspector] public int currentTouchFingerId;
    [HideInInspector] public Vector2 initialPosition;
    [HideInInspector] public Vector2 currentPosition;
    private float maxPositiveScreenY;
    private float maxNegativeScreenY;

    [Tooltip("UI element that should not annoy while playing")] public DoSomethingOnTouchEnded doSomethingOnTouchEnded;
    public BallLauncherWithTouch LauncherWithTouch;
    [HideInInspector] public bool buttonIsClicked = false;

    [Tooltip("Button to hide")] public GameObject button;
    /// <summary>
    /// Screen-space corners of the button, filled only when a button is assigned.
    /// </summary>
    [HideInInspector] public Vector2 bottomLeftButton;
    [HideInInspector] public Vector2 topRightButton;

    protected Transform myTransform;

    public UnityEvent OnTouchStarted;
    public UnityEvent OnTouchEnded;

    private void Start(){
        myTransform = transform;

        var screenPointLeft = main.WorldToScreenPoint(new Vector2(leftTouchX, 0));
        var screenPointRight = main.WorldToScreenPoint(new Vector2(rightTouchX, 0));
        leftScreenX = screenPointLeft.x;
        rightScreenX = screenPointRight.x;
        screenCenterForY = new Vector2(0, Screen.height / 2f);

        // Starting with -1 also fires OnTouchEnded once at startup.
        setFingerId(-1);

        // Taking the absolute value keeps the limits symmetric. A MaxY of -5 becomes 5, bounding
        // the pad between world y 5 and -5.
        MaxY = Mathf.Abs(MaxY);
        var worldPointPositive = new Vector2(0, MaxY);
        maxPositiveScreenY = main.WorldToScreenPoint(worldPointPositive).y;
        maxNegativeScreenY = main.WorldToScreenPoint(worldPointPositive * -1).y;


        if (button != null){
            Vector3[] corners = new Vector3[4];
            RectTransform rt = button.GetComponent<RectTransform>();
            rt.GetWorldCorners(corners);
            // GetWorldCorners lists corners clockwise from bottom-left, so index 0 is bottom-left
            // and index 2 is top-right.
            bottomLeftButton = main.WorldToScreenPoint(corners[0]);
            topRightButton = main.WorldToScreenPoint(corners[2]);
        }
    }

    /// <summary>
    /// With -1 it fires OnTouchEnded; with any other id it fires OnTouchStarted. When
    /// doSomethingOnTouchEnded is assigned, it is told whether the touch ended and buttonIsClicked
    /// is cleared.
    /// </summary>
    public void setFingerId(int fingerId){
        currentTouchFingerId = fingerId;

        if (currentTouchFingerId == -1) {
            OnTouchEnded.Invoke();
        }
        else {
            OnTouchStarted.Invoke();
        }

        if (doSomethingOnTouchEnded != null){
            doSomethingOnTouchEnded.doThatThing(currentTouchFingerId == -1);
            buttonIsClicked = false;
        }
    }

    private void FixedUpdate(){
        if (currentTouchFingerId != -1){
            // The finger's screen movement since the previous step. From (100,200) to (100,230),
            // the pad's screen position moves up 30 pixels.
            var fingerMoveDelta = currentPosition - initialPosition;
            var nextPositionScreen = (Vector2) main.WorldToScreenPoint(myTransform.position) + fingerMoveDelta;
            // The clamp writes x from the centre point, but only y is used below.
            if (nextPositionScreen.y > maxPositiveScreenY){
                nextPositionScreen = new Vector2(screenCenterForY.x, maxPositiveScreenY);
            }
            else if (nextPositionScreen.y < maxNegativeScreenY){
                nextPositionScreen = new Vector2(screenCenterForY.x, maxNegativeScreenY);
            }

            myTransform.position = new Vector3(myTransform.position.x,
                main.ScreenToWorldPoint(nextPositionScreen).y, 0);
            // Consuming the delta means the same movement is not applied twice; the next step
            // moves the pad only if the finger moved again.
            initialPosition = currentPosition;
        }
    }

    private void OnCollisionEnter2D(Collision2D other){
        if (other.gameObject.CompareTag("Bullet")){
            // Pulses the pad when a Bullet-tagged object hits it, if a pulse component is
            // assigned.
            if (scaleUp != null) scaleUp.DoPulse();
        }
    }
}
