/*
 * Invokes one event from the array per onNext call, in order; onEnd fires OnEnd independently.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnNext : MonoBehaviour {

    public UnityEvent[] events;

    public UnityEvent OnEnd;

    int index = -1;

	public void onNext () {
        int previousOne = index;
        // Index stops at the last element, so later calls, or any call on an empty array, invoke
        // nothing.
        if (index < events.Length - 1) index += 1;
        if(previousOne != index) events[index].Invoke();
	}

    public void onEnd() {
        OnEnd.Invoke();
    }
}
