/*
 * Fires OnClick when the left mouse button is released over coll. A coroutine wakes every
 * checkingPeriod seconds and checks for a release on that frame. It then casts a zero-length 2D
 * ray at the pointer's world position, filtered by layer, and compares the collider it finds with
 * coll. A release on a frame between wake-ups is not seen. Run starts the polling and Pause stops
 * it; with pauseOnDisable set, enabling restarts it and disabling stops it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class GetClick : MonoBehaviour{
    public Camera mainCamera;
    public Collider2D coll;

    public UnityEvent OnClick;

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
            // Unscaled waits keep polling while Time.timeScale is zero, as when a menu freezes
            // play.
            if (unscaledTime){
                yield return new WaitForSecondsRealtime(checkingPeriod);
            }
            else{
                yield return new WaitForSeconds(checkingPeriod);
            }

            if (Input.GetMouseButtonUp(0)){
                worldPoint = mainCamera.ScreenToWorldPoint(Input.mousePosition);
                // A zero direction returns the collider lying under the point itself.
                hit = Physics2D.Raycast(worldPoint, Vector2.zero, Mathf.Infinity, layer.value);

                if (hit.collider == coll){
                    OnClick.Invoke();
                }
            }
        }
    }

    public void Pause(){
        StopCoroutine("check");
    }

    /// <summary>
    /// Stopping first keeps a second copy of the coroutine from running alongside the first.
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
