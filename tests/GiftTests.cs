/*
 * Draws gifts from a tier of one product, 50 coins and 5 diamonds until all three messages appear,
 * then checks the product's key was saved and the totals grew by whole gifts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;

public class GiftTests
{
	[Fact]
	public void ARandomGiftIsAProductCoinsOrDiamonds()
	{
		Start("startMenu");
		new GameObject("Shop").AddComponent<ProductsPurchaseHandler>().Products = new[] { new ProductInfo { ProductName = "Snow", UnlockKey = "LockEnv1" } };
		var tier = new RandomCardTier { ProductIds = new[] { 0 }, Coins = new[] { 50 }, Diamonds = new[] { 5 } };
		var seen = new HashSet<string>();
		// Stops early at three kinds; repeats add whole gifts, hence the multiples of 50 and 5.
		for (int i = 0; i < 100 && seen.Count < 3; i++) seen.Add(tier.GiveRandomGift());
		Assert.Equal(new HashSet<string> { "恭喜你，你得到了Snow", "恭喜你，你得到了50金币", "恭喜你，你得到了5钻石" }, seen);
		Assert.Equal(1, PlayerPrefs.GetInt("LockEnv1"));
		Assert.True(PlayerPrefs.GetInt("TotalCoins") >= 50 && PlayerPrefs.GetInt("TotalCoins") % 50 == 0);
		Assert.True(PlayerPrefs.GetInt("TotalDiamonds") >= 5 && PlayerPrefs.GetInt("TotalDiamonds") % 5 == 0);
	}
}
