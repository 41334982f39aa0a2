/*
 * Runs a vehicle picker screen. vehicleIndex picks which entry of Vehicles is shown, and
 * ShowSelectedVehicle applies it and refreshes the select button and lock icon from that vehicle's
 * VehicleLockController. The index is read from the SelectedVehicle pref on enable. SelectBtnClick
 * saves an unlocked vehicle and leaves through PlayClick. For a locked vehicle it goes to
 * PurchaseHandler, which opens a confirm or not-enough-coins dialog, and YesClick then buys and
 * refreshes the coin label.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelection : MonoBehaviour {

	public GameObject BlackOut;
	public Text TotalCoins;
	public GameObject LoadingSpin;
	private int totalCoins;
	public GameObject levelSelection;
	public GameObject GameSounds;
	public GameObject MainMenu;

	public GameObject[] Vehicles;
	public Transform VehicleTransform;
	public Transform VehicleTransform2;

	public int vehicleIndex;
	//UI change
	public GameObject SelectBtn;
	public GameObject VehicleLockIcon;
	public GameObject VehicleAssets;
	public GameObject VehicleColors;
	public GameObject AreYouSureDialog;
	public GameObject NotEnoughCoinsDialog;

	// Use this for initialization
	void Start () {


	}

	void OnEnable(){

		levelSelection.SetActive (false);
		PlayerPrefs.SetInt ("SelectedEnv", 0);
		LoadingSpin.SetActive (false);

		totalCoins = PlayerPrefs.GetInt("TotalCoins");
		TotalCoins.text = totalCoins.ToString();


		// A missing key reads as 0, the first vehicle. A stored value outside 0 to Vehicles.Length
		// - 1 makes ShowSelectedVehicle throw.
		vehicleIndex = PlayerPrefs.GetInt("SelectedVehicle");
		ShowSelectedVehicle ();
	}
	
	// Update is called once per frame
	void Update () {
		// Re-applied every frame, so the shown model and button keep matching vehicleIndex even
		// when it changes between clicks.
		ShowSelectedVehicle ();
	}

	public void NextVehicle()
	{
		// There is no wrap-around. With 5 vehicles, index 4 stays at 4.
		if (vehicleIndex < Vehicles.Length - 1) {
			vehicleIndex = vehicleIndex + 1;
			ShowSelectedVehicle();
		}
	}

	public void PrevVehicle()
	{
		if (vehicleIndex > 0) {
			vehicleIndex = vehicleIndex - 1;
			ShowSelectedVehicle();
		}
	}

	public void SelectBusNum(int busNum){
		// Only the pref is written here. vehicleIndex and the display keep their values until the
		// next OnEnable reads the pref.
		PlayerPrefs.SetInt ("SelectedVehicle", busNum);
	}

	public void SelectBus(){
		GameSounds.SendMessage("ButtonClick");
		
		ShowSelectedVehicle ();
	}
    
	public void PlayClick()
    {
		GameSounds.SendMessage("ButtonClick");
		BlackOut.SetActive (true);
        // When FreeMode is nonzero, no scene is loaded here; only the spinner is shown before this
        // screen is hidden.
        if (PlayerPrefs.GetInt("FreeMode") == 0)
        {
            if (PlayerPrefs.GetInt("isNewEnvi") == 0)
            {
               Application.LoadLevel("LevelSelection");
            }
            else
            {
            	gameObject.SetActive(false);
            	levelSelection.SetActive(true);
            }

        }
        else
        {
			LoadingSpin.SetActive (true);
        }
 		// Runs on every path, even after Application.LoadLevel is requested.
 		gameObject.SetActive(false);
	}

	private void ShowSelectedVehicle()
	{
		for (int i = 0; i < Vehicles.Length; i++) {
			if(i == vehicleIndex){
				Vehicles[i].SetActive(true);
			}else{
				Vehicles[i].SetActive(false);
			}
		}
		// Indices 0 to 2 go to VehicleTransform, and 3 and above go to VehicleTransform2.
		if (vehicleIndex < 3) {
			Vehicles [vehicleIndex].transform.position = VehicleTransform.position;
		} else {
			Vehicles [vehicleIndex].transform.position = VehicleTransform2.position;
		}

		ResetBus (vehicleIndex);
	}

	public void ResetBus(int num){
		
		//Important code
		if (Vehicles [num].GetComponent<VehicleLockController> ().islocked) {
			SelectBtn.transform.GetChild(0).gameObject.SetActive(true);
			// Child 1 of SelectBtn shows the price while the vehicle is locked and a fixed label
			// otherwise.
			SelectBtn.transform.GetChild(1).gameObject.GetComponent<Text>().text = Vehicles[num].GetComponent<VehicleLockController>().price.ToString();
			VehicleLockIcon.SetActive(true);
		} else {
			SelectBtn.transform.GetChild(0).gameObject.SetActive(false);
			SelectBtn.transform.GetChild(1).gameObject.GetComponent<Text>().text = "选择";
			VehicleLockIcon.SetActive(false);
		}

	}

	public void PurchaseHandler(int num)
	{
		totalCoins = PlayerPrefs.GetInt("TotalCoins");
		// Equal coins count as enough. With 500 coins and a price of 500, the confirm dialog
		// opens.
		if (totalCoins >= Vehicles [num].GetComponent<VehicleLockController> ().price) {
			AreYouSureDialog.SetActive(true);
		} else {
			NotEnoughCoinsDialog.SetActive(true);
		}
	}

	public void YesClick(){
		// Buys vehicleIndex, not the num given to PurchaseHandler; the two match when reached
		// through SelectBtnClick.
		Vehicles [vehicleIndex].GetComponent<VehicleLockController> ().Purchase ();
		AreYouSureDialog.SetActive (false);
		TotalCoins.text = PlayerPrefs.GetInt ("TotalCoins").ToString();
		ResetBus (vehicleIndex);
	}

	public void NoClick(){
		AreYouSureDialog.SetActive (false);
	}

	public void OkClick(){
		NotEnoughCoinsDialog.SetActive (false);
	}

	public void SelectBtnClick(){
		if (!Vehicles[vehicleIndex].GetComponent<VehicleLockController>().islocked) {
			PlayerPrefs.SetInt ("SelectedVehicle", vehicleIndex);
			PlayClick();
		} else {
			PurchaseHandler (vehicleIndex);
		}
	}

	public void Close(){
		GameSounds.SendMessage ("ButtonClick");
		BlackOut.SetActive (true);
		MainMenu.SetActive (true);
		gameObject.SetActive (false);
	}

}
