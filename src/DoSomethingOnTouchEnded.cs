/*
 * Toggles an optional Button's interactable state and does nothing when no Button is assigned.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class DoSomethingOnTouchEnded : MonoBehaviour {
	public Button Button;

	public void doThatThing(bool interactable)
	{
		if (Button != null)
		{
			Button.interactable = interactable;
		}
	}
}
