/*
 * One step of a tutorial chain. Enabling activates its object and then raises OnEnable. Disabling
 * raises OnDisable before deactivating. nextEvent schedules the following step and then shuts this
 * one down.
 */
using UnityEngine;
using UnityEngine.Events;

public class TutorialEvent : MonoBehaviour {

    [Tooltip("The TutorialEvent that will follow this one.")]
    public TutorialEvent Next;

    public UnityEvent OnEnable;

    public UnityEvent OnDisable;
    
    public void enable() {
        Debug.Log(gameObject.name + " starts");
        gameObject.SetActive(true);
        OnEnable.Invoke();
    }

    public void disable() {
        Debug.Log(gameObject.name + " ends");
        OnDisable.Invoke();
        gameObject.SetActive(false);
    }

    public void nextEvent(float delay = 0f) {
        Next.Invoke("enable", delay);
        disable();
    }
}
