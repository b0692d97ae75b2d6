/*
 * Enables one set of views and disables another, as when switching between pause views.
 */
using UnityEngine;

public class SwapPause : MonoBehaviour {
    public GameObject[] ViewsToDisable;
    public GameObject[] ViewsToEnable;

    public void Swap() {
        foreach (GameObject view in ViewsToEnable) {
            enable(view);
        }

        GameObject justClicked = null;

        // If this object is in the disable list it is switched off last, after the other views
        // have been handled.
        foreach (GameObject view in ViewsToDisable) {
            if(view == gameObject) {
                justClicked = gameObject;
            } else {
                disable(view);
            }
        }

        if(justClicked != null)
            disable(justClicked);
    }

    private void enable(GameObject view) {
        view.SetActive(true);
    }

    private void disable(GameObject view) {
        view.SetActive(false);
    }
}
