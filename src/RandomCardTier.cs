/*
 * Grants one random reward, a product via the scene's ProductsPurchaseHandler or a coin or diamond
 * amount added to PlayerPrefs totals, and returns a message naming it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RandomCardTier
{
	public int[] ProductIds;
	public int[] Diamonds;
	public int[] Coins;
	public int TierId;

	public void Init () 
	{
	
	}

	public string GiveRandomGift()
	{
		// Integer Range excludes its upper bound, so giftIndex is 0, 1 or 2 with equal odds.
		int giftIndex = UnityEngine.Random.Range (0, 3);
		string infoToReturn = String.Empty;
		if (giftIndex == 0) {
			int indexOfProduct = UnityEngine.Random.Range (0, this.ProductIds.Length);
			int productId = this.ProductIds [indexOfProduct];
			// The picked value indexes Products directly, not ProductIds.
			ProductInfo productInfo = GameObject.FindObjectOfType<ProductsPurchaseHandler> ().Products[productId];
			productInfo.UpdatePurchase ();
			infoToReturn = "恭喜你，你得到了" + productInfo.ProductName;
		}
		if (giftIndex == 1) {
			int indexOfCoins = UnityEngine.Random.Range (0, this.Coins.Length);
			int coinsCount = this.Coins [indexOfCoins];
			// GetInt returns 0 for an unset key, so the first award starts from zero.
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + coinsCount);
			infoToReturn = "恭喜你，你得到了" + coinsCount + "金币";
		}
		if (giftIndex == 2) {
			int indexOfDiamonds = UnityEngine.Random.Range (0, this.Diamonds.Length);
			int diamondsCount = this.Diamonds [indexOfDiamonds];
			PlayerPrefs.SetInt ("TotalDiamonds", PlayerPrefs.GetInt ("TotalDiamonds") + diamondsCount);
			infoToReturn = "恭喜你，你得到了" + diamondsCount + "钻石";
		}
		Debug.Log (infoToReturn);
		return infoToReturn;
	}
}
