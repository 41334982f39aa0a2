using System;
using UnityEngine;

/// <summary>
/// One product: its name and the saved key of the item it unlocks, such as "LockEnv1" or "levelTwo".
/// </summary>
[Serializable]
public class ProductInfo {

	public string ProductName;
	public string UnlockKey;

	public void UpdatePurchase(){
		PlayerPrefs.SetInt (UnlockKey, 1);
	}
}
