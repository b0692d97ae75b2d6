/*
 * Opens the how-to panel when the player has more coins than the last-chance cost, and shows an ad
 * otherwise; an equal balance counts as not enough.
 */
using UnityEngine;

public class HowToLastChance : MonoBehaviour{
    public GameObject HowToPanel;
    public AdMobSingle adMobSingle;
    public void OnClick(){
        if (GameManager.gameManager.coins > AdMobUtilities.CostLastChance) HowToPanel.SetActive(true);
        else adMobSingle.showAd();
    }
}
