using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Locks colour buttons per vehicle and tints the materials of the vehicle shown by BusSelection.
/// </summary>
public class ColourSelectionManager : MonoBehaviour {
	//===============================================================
	//This script is responsible for locking the colors and applying them to the materials of the vehicle selected in the bus selection screen.

	//Assign the materials of each vehicle in JeepColors and the corresponding color buttons in ColorButtons in the inspector,
	//otherwise you might get a null reference error.
	//===============================================================

	//last color number selection
	private int ColorNum;

	//buttons to change colors
	public GameObject[] ColorButtons;

	//total coins available to buy colors
	public int totalCoins;

	//confirmation dialog shown before buying a color
	public GameObject AreYouSureDialog;

	//if the coins are not sufficient for the price of the color this dialog is shown instead
	public GameObject NotEnoughCoinsDialog;

	//materials of each vehicle, indexed by the vehicle index
	public JeepMaterials[] JeepColors;

	//An instance of the bus selection to get the selected vehicle
	public BusSelection SelectedVehicle;

	//index of the selected vehicle, fetched from the bus selection
	public int SelectedJeep;

	//Saves the last activated color number
	private int selectedColor;

	public Text DescText;

	// Use this for initialization
	void Start () {
		totalCoins = PlayerPrefs.GetInt ("TotalCoins");
	}

	public void Update(){
		// The vehicle index is pulled every frame, so the lock icons follow whichever vehicle is
		// on screen.
		SelectedJeep = SelectedVehicle.vehicleIndex;
		ColorChecking(); //Checks all the colors if there is a price or they are locked etc..
	}

	public void ColorChecking(){
	
		//The unlock state of a color is stored per vehicle, for example 5JeepColor2 where 5 is the vehicle index and 2 is the color index
		for (int i =0; i < ColorButtons.Length; i++) {
			ColorButtons [i].GetComponent<VehicleLockController> ().jeepNumer = SelectedJeep; //passing the vehicle index to the VehicleLockController so it can build its player prefs key.
		}

		//Updating the color buttons with lock icon and price tag based upon if they are locked or unlocked
		for (int i = 0; i < ColorButtons.Length; i++) {

			// A stored value of 1 means unlocked. A missing key reads as 0, so the button counts
			// as not bought.
			if(PlayerPrefs.GetInt(SelectedJeep.ToString() + "JeepColor" + i) == 1)
			{
				ColorButtons[i].GetComponent<VehicleLockController>().LockIcon.SetActive(false);
				ColorButtons[i].GetComponent<VehicleLockController>().ItemPriceText.SetActive(false);
				ColorButtons[i].GetComponent<VehicleLockController>().islocked = false;
			}else if(ColorButtons[i].GetComponent<VehicleLockController>().price > 0){
				ColorButtons[i].GetComponent<VehicleLockController>().LockIcon.SetActive(true);
				ColorButtons[i].GetComponent<VehicleLockController>().islocked = true;
				ColorButtons[i].GetComponent<VehicleLockController>().ItemPriceText.SetActive(true);
			}
		}
	}

	public void YesClicked(){
		AreYouSureDialog.SetActive (false);
		// ColorNum was set in ChangeVehicle before the dialog opened. The purchase targets that
		// button.
		ColorButtons [ColorNum].GetComponent<VehicleLockController> ().Purchase ();
		SelectedVehicle.TotalCoins.text = PlayerPrefs.GetInt ("TotalCoins").ToString(); //Updating total Coins after deducting the prices
		// After the purchase, the colour is applied straight away to the vehicle on screen.
		ColorAssignmentToSelectedVehicle (SelectedVehicle.vehicleIndex);
	}

	public void NoClicked(){
		AreYouSureDialog.SetActive (false);
	}

	public void PurchaseHandler(int num)
	{
		
		//num parameter is the color number, the index in the color button array
		totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		if (totalCoins >= ColorButtons [num].GetComponent<VehicleLockController> ().price) { //If you have enough coins the confirmation dialog will pop up
			DescText.text = "购买这个需要花费" + ColorButtons [num].GetComponent<VehicleLockController> ().price + "，确定吗?";
			AreYouSureDialog.SetActive (true);
		} else { //If you don't have enough coins the not enough coins dialog will pop up.
			NotEnoughCoinsDialog.SetActive (true);
		}
	}

	//We will be calling this method on the button CLICK EVENT from the scene
	public void ChangeVehicle(int num)
	{
		ColorNum = num;
		if (ColorButtons [num].GetComponent<VehicleLockController> ().islocked) { //if it is locked then it will call the PurchaseHandler
			PurchaseHandler (ColorNum);
		} else { //if it is unlocked then we will directly assign the color to the material
			ColorAssignmentToSelectedVehicle (SelectedVehicle.vehicleIndex);
		}

	}

	//Assign the selected color to every material of the vehicle
	private void ColorAssignmentToSelectedVehicle(int n){

		// JeepColors needs one entry per vehicle index, or this throws.
		for (int i =0; i < JeepColors[n].mat.Length; i++) {
			ColourAssignment (ColorNum,JeepColors[n].mat[i]);
		}
	}

	//Assigns the color matching the color number to the material
	private void ColourAssignment(int Cnum, Material material)
	{

		// Colour components run 0 to 1, so byte values are divided by 255. For example, index 1
		// gives (240, 158, 9)/255 ≈ (0.941, 0.620, 0.035). Numbers outside 0 to 9 leave the
		// material unchanged. The Material object itself is changed, so every renderer sharing it
		// shows the new colour.
		if (Cnum == 0) {
			material.color = new Color (45f / 255f, 122f / 255f, 212f / 255f); // 2D7AD4 IcyBlue
		} else if (Cnum == 1) {
			material.color = new Color (240f / 255f, 158f / 255f, 9f / 255f); // F09E09 Orange
		} else if (Cnum == 2) {
			material.color = new Color (255f / 255f, 26f / 255f, 0f / 255f); // ff1a00 red
		} else if (Cnum == 3) {
			material.color = new Color (50f / 255f, 244f / 255f, 244f/ 255f); // 32f4f4
		} else if (Cnum == 4) {
			material.color = new Color (216f / 255f, 211f / 255f, 211f / 255f);// d8d3d3
		} else if (Cnum == 5) {
			material.color = new Color (221f / 255f, 200f / 255f, 24f / 255f);//ddc818
		} else if (Cnum == 6) {
			material.color = new Color (195f / 255f, 59f / 255f, 218f / 255f);//c33bda
		} else if (Cnum == 7) {
			material.color = new Color (148f / 255f, 133f / 255f, 85f / 255f);//948555
		} else if (Cnum == 8) {
			material.color = new Color (0f / 255f, 0f / 255f, 0f / 255f); // 000000
		} else if (Cnum == 9) {
			material.color = new Color (6f / 255f, 98f / 255f, 3f / 255f); // 066203
		}

	}

}
