/*
 * Assigns touches to the left and right pads and feeds them finger positions. Each frame, while a
 * pad has no finger, a newly begun touch on that pad's side of the screen claims it, unless the
 * touch lands inside the pad's button rectangle. Next, every touch owned by a pad updates that
 * pad's position. Ending or cancelling a touch releases the pad, and an ended touch also fires the
 * pad's launcher.
 */
using UnityEngine;

public class VersusFingerManager : MonoBehaviour {

	public VersusMoveWithTouch Left;

	public VersusMoveWithTouch Right;

	/// <summary>
	/// (-1,-1) marks the positions of a released pad.
	/// </summary>
	Vector2 reset = new Vector2(-1f, -1f);

	void Start () {
	}

	void setFinger(VersusMoveWithTouch which, Touch touch) {
		which.setFingerId(touch.fingerId);
		which.currentPosition = touch.position;
		which.initialPosition = touch.position;
	}

	void resetFinger(VersusMoveWithTouch which) {
		which.setFingerId(-1);
		which.initialPosition = reset;
		which.currentPosition = reset;
	}

	void Update () {
		if (Input.touchCount > 0) {
			bool freeLeft = (Left.currentTouchFingerId == -1);
			bool freeRight = (Right.currentTouchFingerId == -1);

			if (freeLeft || freeRight) {
				for (int i = 0; i < Input.touchCount; i++) {
					Touch incTouch = Input.GetTouch(i);
					
					if (incTouch.phase == TouchPhase.Began) {
						if (freeLeft) {
							if (incTouch.position.x < Left.rightScreenX)  {
								if (Left.button != null &&
								 (incTouch.position.x > Left.bottomLeftButton.x 
								  && incTouch.position.x < Left.topRightButton.x
								  && incTouch.position.y > Left.bottomLeftButton.y
								  && incTouch.position.y < Left.topRightButton.y )) {
									// A touch on the button claims neither pad, because continue
									// also skips the right-side check.
									continue;
								}
								setFinger(Left, incTouch);
								freeLeft = false;
								// Moving to the next touch keeps one touch from claiming both
								// pads.
								continue;
							}	
						}
						if (freeRight) {
							if (incTouch.position.x > Right.leftScreenX) {
								if (Right.button != null &&
								  (incTouch.position.x > Right.bottomLeftButton.x 
								  && incTouch.position.x < Right.topRightButton.x
								  && incTouch.position.y > Right.bottomLeftButton.y
								  && incTouch.position.y < Right.topRightButton.y )) {
									continue;
								}
								setFinger(Right, incTouch);
								freeRight = false;
							}
						}
					}
				}
			}
			// Runs when either pad holds a finger, including a pad claimed earlier in this same
			// frame.
			if (!freeLeft || !freeRight) {
				for (int i = 0; i < Input.touchCount; i++) {
					Touch incTouch = Input.GetTouch(i);
					VersusMoveWithTouch move = null;

					if (Left.currentTouchFingerId == incTouch.fingerId)
						move = Left;
					else if (Right.currentTouchFingerId == incTouch.fingerId)
						move = Right;

					if (move != null) {
						if (incTouch.phase == TouchPhase.Moved || incTouch.phase == TouchPhase.Stationary)
							move.currentPosition = incTouch.position;
						else if (incTouch.phase == TouchPhase.Ended) {
							// The pad is released before its launcher is called with the pad's
							// object.
							resetFinger(move);
							if (move.LauncherWithTouch != null) {
								move.LauncherWithTouch.launch(move.gameObject);
							}
						}
						else if (incTouch.phase == TouchPhase.Canceled)
							resetFinger(move);
					}	
				}
			}
		}
	}
}
