/*
 * Flips an Image between two sprites through overrideSprite, which takes precedence over the
 * sprite set at Start, and tracks which one is shown so Swap can alternate.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SwapImage : MonoBehaviour {
    public Sprite First;
    public Sprite Second;

    private Image thisImage;

    private bool first;

    // Use this for initialization
    void Start() {
        thisImage = GetComponent<Image>();
        thisImage.sprite = First;
        first = true;
    }

    public void setFirst() {
        // setFirst may be called before Start, so it fetches the Image itself.
        if(thisImage == null) {
            thisImage = GetComponent<Image>();
        }
        thisImage.overrideSprite = First;
        first = true;
    }

    public void setSecond() {
        thisImage.overrideSprite = Second;
        first = false;
    }

    public void Swap() {
        first = !first;
        thisImage.overrideSprite = first ? First : Second;
    }
}
