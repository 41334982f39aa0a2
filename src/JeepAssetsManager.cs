/*
 * Lets the player pick an accessory for the currently selected vehicle from a row of toggle
 * buttons, with coin purchases for locked ones. ChangeVehicle applies an unlocked choice at once.
 * For a locked one, PurchaseHandler shows a confirmation dialog if the player has enough coins,
 * otherwise a no-coins panel. YesClicked completes the purchase and applies the choice, while
 * NoClicked clears all toggles. An applied choice is saved in PlayerPrefs under the vehicle index
 * followed by "AssetNum" and shown on the vehicle model.
 */
using UnityEngine;
using UnityEngine.UI;
public class JeepAssetsManager : MonoBehaviour {

    public GameObject DiaLog;
    public GameObject NoCoins;
    public GameObject[] JeepAssetsBtn;

    public int AssetNum;
    public int SelectedAsset;

   int  totalCoins;

    public BusSelection selectedVehicle;

    public int SelectedJeep;
    public Text DescText;



    void Start () {
       
        // This cached balance is read again in PurchaseHandler before every price check, so a
        // stale value here is not used for buying.
        totalCoins = PlayerPrefs.GetInt("TotalCoins");
    }


    public void AssetsCheck()
    {
    }
    public void Update () {
		
	}
    public void YesClicked()
    {
        // The key joins the vehicle index and the text, so vehicle 2 stores its choice under
        // "2AssetNum".
        PlayerPrefs.SetInt(selectedVehicle.vehicleIndex + "AssetNum", SelectedAsset);
      
        JeepAssetsBtn[SelectedAsset].GetComponent<VehicleLockController>().Purchase();
      
       
        AssetAssignment(SelectedAsset);
        // The label is re-read from PlayerPrefs after Purchase, so it shows whatever balance
        // Purchase leaves.
        selectedVehicle.TotalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        DiaLog.SetActive(false);

     
    }
    public void NoClicked()
    {
        // Every toggle is switched off so a cancelled choice does not stay highlighted.
        for (int i = 0; i < JeepAssetsBtn.Length; i++)
        {
            JeepAssetsBtn[i].GetComponent<Toggle>().isOn = false;
        }
        DiaLog.SetActive(false);
    }
    public void ChangeVehicle(int num)
    {

        SelectedAsset = num;
        if (JeepAssetsBtn[num].GetComponent<VehicleLockController>().islocked == true)
        {
            PurchaseHandler(num);
        }
        else
        {
            Debug.Log("inside this else check .....");
            PlayerPrefs.SetInt(selectedVehicle.vehicleIndex + "AssetNum", num);
            AssetAssignment(num);
        }

    }
    public void ToggleOnOFF(int n)
    {
        for (int i = 0; i < JeepAssetsBtn.Length; i++)
        {
            if (i == n)
            {
                Debug.Log("Toggle is on check ...");
                JeepAssetsBtn[i].GetComponent<Toggle>().isOn = true;


            }
            else
            {
                Debug.Log("Toggle is off check ...");
                JeepAssetsBtn[i].GetComponent<Toggle>().isOn = false;
            }
        }
    }

    public void PurchaseHandler(int num)
    {
        totalCoins = PlayerPrefs.GetInt("TotalCoins");
        // An equal balance is enough, so 500 coins against a price of 500 opens the dialog.
        if(totalCoins >= JeepAssetsBtn[num].GetComponent<VehicleLockController>().price)
        {
            DescText.text = "购买这个需要花费" + JeepAssetsBtn[num].GetComponent<VehicleLockController>().price + "，确定吗?";
            DiaLog.SetActive(true);
        }
        else
        {
            NoCoins.SetActive(true);
        }
       
    }
    void AssetShow(int n)
    {
        // The count comes from the vehicle's own asset list, not from JeepAssetsBtn. An index
        // outside 0 to len-1 hides every asset.
        int len = selectedVehicle.Vehicles[selectedVehicle.vehicleIndex].GetComponent<JeepAssetsImplementation>().JeepAssets.Length;
        

        for (int i = 0; i < len; i++)
        {
            if (i == n)
            {
                selectedVehicle.Vehicles[selectedVehicle.vehicleIndex].GetComponent<JeepAssetsImplementation>().JeepAssets[i].SetActive(true);

            }
            else
            {
                selectedVehicle.Vehicles[selectedVehicle.vehicleIndex].GetComponent<JeepAssetsImplementation>().JeepAssets[i].SetActive(false);

            }
        }

    }
    void AssetAssignment(int Cnum)
    {
        Debug.Log("What is CNUM" + Cnum);
        // Only indices 0 to 3 are saved here. Any other index is not written by this method but is
        // still passed to AssetShow.
        if(Cnum == 0)
        {
            PlayerPrefs.SetInt(selectedVehicle.vehicleIndex + "AssetNum", 0);
        }
        else if (Cnum == 1)
        {
            PlayerPrefs.SetInt(selectedVehicle.vehicleIndex + "AssetNum", 1);
        }
        else if (Cnum == 2)
        {
            PlayerPrefs.SetInt(selectedVehicle.vehicleIndex + "AssetNum", 2);
        }
        else if (Cnum == 3)
        {
            PlayerPrefs.SetInt(selectedVehicle.vehicleIndex + "AssetNum", 3);
        }
        AssetShow(Cnum);
    }
}
