/*
 * Drops a bomb where a new touch lands inside the field. Start turns the field collider's bounds
 * into screen corners once. Update skips touches held by either MoveWithTouch and converts the
 * rest to world points. launch spawns only while bombs remain, plays the explosion sound, spends
 * one bomb and raises OnBombLaunch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Collider2D))]
public class BombLauncher : MonoBehaviour
{
    public Camera main;
    public GameObject BombPrefab;
    public MoveWithTouch MoveWithTouchLeft;
    public MoveWithTouch MoverWithTouchRight;

    public int StartingBombs = 0;

    public StateManager state;

    [Header("Audio")]
    public GameAudioManager FX;

    private Collider2D field;
    private Vector2 bottomLeftInScreenCoords;
    private Vector2 topRightInScreenCoords;

    public UnityEvent OnBombLaunch;

    // Use this for initialization
    void Start()
    {
        field = GetComponent<Collider2D>();

        // Computed once, so the rectangle matches the camera and screen as they were at Start. For
        // example, center (0,0) with extents (4,3) gives world corners (-4,-3) and (4,3).
        bottomLeftInScreenCoords = main.WorldToScreenPoint(field.bounds.center - field.bounds.extents);
        topRightInScreenCoords = main.WorldToScreenPoint(field.bounds.center + field.bounds.extents);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch t = Input.GetTouch(i);

                // don't take in account touch on Sides...
                if(notAlreadyTouchedSides(t))
                {
                    // Only TouchPhase.Began counts, so a held finger drops one bomb.
                    if (t.phase == TouchPhase.Began && isInsideField(t.position))
                    {
                        // The Vector2 keeps only the x and y of the world point.
                        Vector2 worldPoint = main.ScreenToWorldPoint(t.position);
                        launch(worldPoint);
                    }
                }
            }
        }
		// remember: if there is no UI or collider to block touch, objects will react to click
    }

    private bool notAlreadyTouchedSides(Touch t)
    {
        // A finger currently moving either side control is never treated as a bomb tap.
        return !(t.fingerId == MoveWithTouchLeft.currentTouchFingerId)
            && !(t.fingerId == MoverWithTouchRight.currentTouchFingerId);
    }

    private bool isInsideField(Vector2 point)
    {

        // The comparisons are strict, so a touch exactly on an edge counts as outside.
        return point.x > bottomLeftInScreenCoords.x
            && point.x < topRightInScreenCoords.x
            && point.y > bottomLeftInScreenCoords.y
            && point.y < topRightInScreenCoords.y;
    }

    public void launch(Vector2 whereInTheWorld)
    {
        // With zero bombs nothing spawns, no sound plays and no event fires.
        if (GameManager.gameManager.bombs > 0)
        {
            Instantiate(BombPrefab, whereInTheWorld, Quaternion.identity);
            FX.PlayBombExplosion();
            GameManager.gameManager.loseBomb(true);

            OnBombLaunch.Invoke();
        }
    }
}
