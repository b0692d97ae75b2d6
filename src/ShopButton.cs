/*
 * Tries to buy a bomb on click and shakes the button when the purchase returns false.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {
    public BombShop buyBomb;

    public void OnClick() {
        if(!buyBomb.BuyBomb()) {
            iTween.ShakeRotation(gameObject, new Vector3(0, 0, 5), 0.5F);
        }
    }
}
