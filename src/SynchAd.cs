/*
 * Shows an ad from the menu when clicked while ready; otherwise it shakes and spawns a toast under
 * the canvas. Readiness is set from outside through setReady and setNotReady, which also swap the
 * button's colours.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SynchAd : MonoBehaviour {
    public AdMobMenu admobMenu;
    public GameObject ToastPrefab;
    public Transform canvas;

    private Button myButton;

    private bool ready;

    public Color disabledColor;

    private ColorBlock readyColors;
    private ColorBlock notReadyColors;

    void Awake() {
        myButton = GetComponent<Button>();        
        // ColorBlock is a struct, so colors is a copy: readyColors keeps the button's original
        // colours while the copy is changed into notReadyColors.
        ColorBlock colors = readyColors = myButton.colors;

        colors.normalColor = disabledColor;
        colors.highlightedColor = disabledColor;
        
        notReadyColors = colors;

        setNotReady();
    }
    
    public void setReady() {
        ready = true;
        Debug.Log("ready");

        myButton.colors = readyColors;
        Debug.Log("colors set to ready");
    }

    public void setNotReady() {
        ready = false;
        Debug.Log("not ready");

        myButton.colors = notReadyColors;
        Debug.Log("colors set to not ready");
    }

    public void OnClick() {
        if(ready) {
            admobMenu.showAd();
        } else {
            iTween.ShakeRotation(gameObject, new Vector3(0F, 0F, 5F), 0.5F);
            Instantiate(ToastPrefab, canvas);
        }
    }
}
