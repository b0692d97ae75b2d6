/*
 * Assigns touches to two paddles. A new touch claims Left if it begins left of Left.rightScreenX
 * and outside Left's button rectangle; otherwise it claims Right under the mirrored rule. Each
 * claimed finger then updates its paddle's currentPosition while it is moved or held. Ending the
 * touch frees the paddle and fires its launcher, while a cancel only frees it. A finger id of -1
 * marks a free paddle.
 */
using UnityEngine;

public class FingerManager : MonoBehaviour {
	public MoveWithTouch Left;
	public MoveWithTouch Right;
	
	/// <summary>
	/// (-1, -1) marks the positions of a released paddle as unset.
	/// </summary>
	private Vector2 reset = new Vector2(-1,-1);

	// Use this for initialization
	void Start () {
	
	}

	private void setFinger (MoveWithTouch which, Touch touch)
	{
		which.setFingerId (touch.fingerId);
		which.currentPosition = touch.position;
		which.initialPosition = touch.position;
	}

	private void resetFinger (MoveWithTouch which)
	{
		which.setFingerId (-1);
		which.initialPosition = reset;
		which.currentPosition = reset;
	}

	void Update ()
	{
		if (Input.touchCount > 0)
		{
			// These flags are a snapshot of which paddles are free. Each flag is cleared once a
			// touch claims its paddle, so one frame's touches cannot claim the same paddle twice.
			bool freeLeft = Left.currentTouchFingerId == -1;
			bool freeRight = Right.currentTouchFingerId == -1;

			if (freeLeft || freeRight)
			{
				for (int i = 0; i < Input.touchCount; ++i)
				{
					Touch touch = Input.GetTouch (i);
					if (touch.phase == TouchPhase.Began)
					{
						// A touch left of rightScreenX that lands on Left's button enters this
						// branch and claims nothing. It is never passed on to Right, even past
						// Right.leftScreenX. Points on the button's edge count as outside.
						if (freeLeft && touch.position.x < Left.rightScreenX)
						{
							if (Left.button == null || 
							    (touch.position.x <= Left.bottomLeftButton.x
							    || touch.position.x >= Left.topRightButton.x
							    || touch.position.y <= Left.bottomLeftButton.y
							    || touch.position.y >= Left.topRightButton.y))
							{
								setFinger(Left, touch);
								freeLeft = false;
							}
						}
						else if (freeRight && touch.position.x > Right.leftScreenX
							&& (Right.button == null || 
							    (touch.position.x <= Right.bottomLeftButton.x
							    || touch.position.x >= Right.topRightButton.x
							    || touch.position.y <= Right.bottomLeftButton.y
							    || touch.position.y >= Right.topRightButton.y)))
						{
							setFinger(Right, touch);
							freeRight = false;
						}
					}
				}   
			}
			
			// Runs once a paddle is held; a touch claimed this frame is still in its Began phase
			// and moves nothing yet.
			if (!freeLeft || !freeRight)
			{
				for (int i = 0; i < Input.touchCount; ++i)
				{
					Touch touch = Input.GetTouch (i);
					MoveWithTouch move = null;
	
					// Left is matched first. Touches that own neither paddle are ignored.
					if (Left.currentTouchFingerId == touch.fingerId)
					{
						move = Left;
					}
					else if (Right.currentTouchFingerId == touch.fingerId)
					{
						move = Right;
					}
					
					if (move != null)
					{
						if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
						{
							move.currentPosition = touch.position;
						}
						else if (touch.phase == TouchPhase.Ended)
						{
							// A normal end frees the paddle before launch is called with the
							// paddle's GameObject.
							resetFinger(move);
							if (move.LauncherWithTouch != null)
							{
								move.LauncherWithTouch.launch(move.gameObject );
							}
						}
						else if (touch.phase == TouchPhase.Canceled)
						{
							// A cancelled touch frees the paddle without launching.
							resetFinger(move);
						}
					}
				}
			}
		}
	}
}
