using UnityEngine;

/// <summary>
/// One item for sale: a vehicle, a colour or an accessory. Its unlock is saved as 1 under
/// jeepNumer + prefix + id, so colour 2 of vehicle 5 is saved under "5JeepColor2".
/// </summary>
public class VehicleLockController : MonoBehaviour {

	public bool islocked;
	public int price;
	//vehicle index, set by ColourSelectionManager for the colour buttons
	public int jeepNumer;
	public string prefix;
	public int id;
	public GameObject LockIcon;
	public GameObject ItemPriceText;

	void OnEnable(){
		if (PlayerPrefs.GetInt (jeepNumer + prefix + id) == 1) {
			islocked = false;
		}
	}

	/// <summary>
	/// The callers check the coins first; the new total is saved for them to read back.
	/// </summary>
	public void Purchase(){
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - price);
		PlayerPrefs.SetInt (jeepNumer + prefix + id, 1);
		islocked = false;
	}
}
