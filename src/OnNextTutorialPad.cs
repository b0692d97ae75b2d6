/*
 * Steps a tutorial screen forward one stage per OnNext call, showing and hiding the touch areas,
 * arrows, glows and labels set in the Inspector, and at the last stage enabling the FingerManager;
 * OnEnd hides the areas and the final arrow.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnNextTutorialPad : MonoBehaviour {
    public GameObject areas;
    public GameObject glowLeft;
    public GameObject glowRight;
    public Text textLeft;
    public Text textRight;
    public GameObject arrowLeft;
    public GameObject arrowRight;
    public GameObject arrowRight2;

    public FingerManager fingerManager;

    /// <summary>
    /// Counts OnNext calls; it starts at 0, so the first call only moves it to 1 and changes
    /// nothing on screen.
    /// </summary>
    private int phase = 0;

    public void OnNext() {
        phase++;

        switch(phase) {
            case 2:
                areas.SetActive(true);
                break;
            case 3:
                areas.SetActive(false);
                arrowLeft.SetActive(true);
                arrowRight.SetActive(true);
                break;
            case 4:
                arrowLeft.SetActive(false);
                arrowRight.SetActive(false);

                areas.SetActive(true);

                glowLeft.SetActive(true);
                glowRight.SetActive(true);
                textLeft.enabled = true;
                textRight.enabled = true;

                arrowRight2.SetActive(true);

                fingerManager.enabled = true;
                break;
            // Calls past the fourth still raise the counter but change nothing.
            default:
                break;
        }
    }

    public void OnEnd() {
        areas.SetActive(false);
        arrowRight2.SetActive(false);

    }
}
