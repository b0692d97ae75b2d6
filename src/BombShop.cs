/*
 * Keeps the coin, bomb and next-cost labels in step with GameControl. Start shows the current
 * values, and BuyBomb asks GameControl to buy and animates the labels only when the purchase
 * succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BombShop : MonoBehaviour {	
	public TextAnimator CoinsText;
	public TextAnimator BombsText;
	public TextAnimator BombCostText;

	void Start () {
		CoinsText.setNeutral(GameControl.control.coins.ToString(), false);
		BombsText.setNeutral(GameControl.control.bombs.ToString(), false);
		BombCostText.setNeutral(GameControl.control.getNextBombCost().ToString(), false);
	}
	
	public bool BuyBomb()
	{
		// buyBomb has already deducted the coins and saved by the time it returns true, so the
		// labels read the new values. On failure nothing changes and false goes back to the
		// caller.
		bool bought = GameControl.control.buyBomb();

		if (bought)
		{
			CoinsText.setDecrement(GameControl.control.coins.ToString(), false);
			BombsText.setIncrement(GameControl.control.bombs.ToString(), false);
			BombCostText.setIncrement(GameControl.control.getNextBombCost().ToString(), false);
		}

		return bought;
	}
}
