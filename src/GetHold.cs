/*
 * Fires OnHold while the left mouse button is held over coll. A coroutine wakes every
 * checkingPeriod seconds and casts a zero-length 2D ray at the pointer's world position, filtered
 * by layer. Because it reads the held state rather than a release, a long press fires once per
 * period for as long as it stays on coll. Run and Pause start and stop the polling, and
 * pauseOnDisable ties this to enabling and disabling.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class GetHold : MonoBehaviour{
    public Camera mainCamera;
    public Collider2D coll;

    public UnityEvent OnHold;

    [Tooltip("Seconds between checks on clicks")] public float checkingPeriod;
    [Tooltip("Should it use unscald time?")] public bool unscaledTime;
    public bool pauseOnDisable;
    [Tooltip("Layer of the object that has the tutorial. For filtering other colliders")] public LayerMask layer;

    private Vector2 worldPoint;
    private RaycastHit2D hit;
    

    private void Start() {
        if (mainCamera == null){
            mainCamera = Camera.main;
        }
    }

    IEnumerator check(){
        while (true){
            // Unscaled waits let holds register while the time scale is zero.
            if (unscaledTime){
                yield return new WaitForSecondsRealtime(checkingPeriod);
            }
            else{
                yield return new WaitForSeconds(checkingPeriod);
            }

            if (Input.GetMouseButton(0)){
                worldPoint = mainCamera.ScreenToWorldPoint(Input.mousePosition);
                // A zero direction returns the collider lying under the point itself.
                hit = Physics2D.Raycast(worldPoint, Vector2.zero, Mathf.Infinity, layer.value);

                if (hit.collider == coll){
                    OnHold.Invoke();
                }
            }
        }
    }

    public void Pause(){
        StopCoroutine("check");
    }

    /// <summary>
    /// Stopping first ensures only one polling coroutine runs at a time.
    /// </summary>
    public void Run(){
        StopCoroutine("check");
        StartCoroutine("check");
    }

    private void OnDisable(){
        if (pauseOnDisable){
            Pause();
        }
    }

    private void OnEnable(){
        if (pauseOnDisable){
            Pause();
            Run();
        }
    }
}
