/*
 * Lets an on-foot character walk up to one of three vehicles, board it and get out again. A
 * once-a-second timer started in Init measures the distance from this object to each vehicle and
 * offers a select button for the first one in range. VehicleSelection hands that vehicle's array
 * index to GamePlayController, starts its fuel use and shows its icon, driver and fuel UI;
 * VehicleDisSelection reverses all of that. The isDudeDriver flag freezes the selection while
 * driving, so getting out uses the same vehicle.
 */
using UnityEngine;

public class FarmerController : MonoBehaviour
{
    /// <summary>
    /// Order matters: index 0 drives the TractorTralli UI, 1 the Harvest/Thresher UI and 2 the
    /// Tractor UI, and the same index is sent to GamePlayController.
    /// </summary>
    public GameObject[] vehicles;

    public GameObject HarvestIcon;
    public GameObject TractorIcon;
    public GameObject TractorTralliIcon;

    public GameObject selectedVehicle;

    public GameObject Maincamera;
    public GameObject Dude;

    public GameObject SelectButton;
    public GameObject DisSelectButton;

    public GameObject GamePlayController;
    public GameObject DriveController;
    public GameObject JoyStick;

    public GameObject TractorTralliMan;
    public GameObject HarvestMan;
    public GameObject TractorMan;

    public GameObject TractorFuel;
    public GameObject ThresherFuel;
    public GameObject TractorTralliFuel;

    public bool isTractorTralli;
    public bool isTractor;
    public bool isThresher;

    /// <summary>
    /// True between VehicleSelection and VehicleDisSelection; while it is set, CalculateDistance
    /// leaves selectedVehicle untouched.
    /// </summary>
    private bool isDudeDriver;

    /// <summary>
    /// Measured in world units between this object's position and a vehicle's position.
    /// </summary>
    public float minDistanceFromVehicle = 10f;

    // Use this for initialization
    void Start()
    {
        isTractorTralli = false;
        isThresher = false;
        isTractor = false;

        HarvestIcon.SetActive(false);
        TractorIcon.SetActive(false);
        TractorTralliIcon.SetActive(false);

        TractorTralliMan.SetActive(false);
        HarvestMan.SetActive(false);
        TractorMan.SetActive(false);

        TractorFuel.SetActive(false);
        ThresherFuel.SetActive(false);
        TractorTralliFuel.SetActive(false);

        // Calls a method named initPlayerPosition on GamePlayController's components, passing this
        // GameObject.
        GamePlayController.SendMessage("initPlayerPosition", this.gameObject);
        SelectButton.SetActive(false);
        DisSelectButton.SetActive(false);
        DriveController.SetActive(false);
        JoyStick.SetActive(true);



        Init();
    }

    void Init()
    {
        selectedVehicle = null;

        Maincamera.SetActive(false);
        Dude.SetActive(true);
        // The first check runs after 1 second and then every second, so the select button can lag
        // behind the character's movement by up to a second.
        InvokeRepeating("VehicleUpdate", 1, 1);
    }

    void CalculateDistance()
    {
        if (!isDudeDriver)
        {
            for (int i = 0; i < vehicles.Length; i++)
            {
                // Unity's bool conversion skips null and destroyed vehicles.
                if (vehicles[i])
                {
                    float distance = Vector3.Distance(vehicles[i].transform.position, this.transform.position);

                    // The first vehicle in range wins and ends the scan; out-of-range vehicles
                    // seen before it only clear the selection. Example with minDistanceFromVehicle
                    // 10 and distances 15, 8, 4: index 0 clears, index 1 is selected and the loop
                    // stops, so index 2 is never checked.
                    if (distance <= this.minDistanceFromVehicle)
                    {
                        selectedVehicle = vehicles[i];
                        SelectButton.SetActive(true);
                        break;
                    }
                    else
                    {
                        selectedVehicle = null;
                        SelectButton.SetActive(false);
                    }
                }
            }
        }
    }

    void VehicleUpdate()
    {
        CalculateDistance();
    }

    public void VehicleSelection()
    {
        DriveController.SetActive(true);
        SelectButton.SetActive(false);
        DisSelectButton.SetActive(true);
        JoyStick.SetActive(false);
        // With no vehicle selected, the drive UI and camera swap still happen, but no vehicle
        // starts fuel use.
        if (selectedVehicle)
        {
            for (int i = 0; i < vehicles.Length; i++)
            {
                if (vehicles[i] == selectedVehicle)
                {
                    Debug.Log("vehicle at index " + i);
                    GamePlayController.SendMessage("SelectingVehicle", i);
                    isDudeDriver = true;
                    // StartComsumption here is paired with StopComsumption, which is sent to the
                    // same object on exit.
                    selectedVehicle.SendMessage("StartComsumption");
                    if (i == 0)
                    {
                        TractorTralliIcon.SetActive(true);
                        TractorTralliMan.SetActive(true);
                        TractorTralliFuel.SetActive(true);
                        isTractorTralli = true;
                    }
                    else if (i == 1)
                    {
                        HarvestIcon.SetActive(true);
                        HarvestMan.SetActive(true);
                        ThresherFuel.SetActive(true);
                        isThresher = true;

                    }
                    else if (i == 2)
                    {
                        TractorIcon.SetActive(true);
                        TractorMan.SetActive(true);
                        TractorFuel.SetActive(true);
                        isTractor = true;
                    }

                }
            }
        }

        else
            Debug.Log("No Vehicle Selected ........");

        // Switching the main camera on and hiding Dude marks the change from on-foot to driving
        // view.
        Maincamera.SetActive(true);
        Dude.SetActive(false);
    }

    public void VehicleDisSelection()
    {
        // Requires selectedVehicle to be set. It still holds the boarded vehicle because
        // CalculateDistance skips its scan while isDudeDriver is true.
        selectedVehicle.SendMessage("StopComsumption");
        Maincamera.SetActive(false);
        Dude.SetActive(true);
        // The vehicle's first child serves as the exit point where Dude reappears.
        Dude.transform.position = selectedVehicle.transform.GetChild(0).position;
        Debug.Log(" selectedVehicle " + selectedVehicle.name + " getoutpos " + selectedVehicle.transform.GetChild(0).gameObject.name);
        isDudeDriver = false;
        DisSelectButton.SetActive(false);
        DriveController.SetActive(false);
        JoyStick.SetActive(true);
        if (HarvestIcon.activeSelf)
        {
            HarvestIcon.SetActive(false);
        }
        if (TractorIcon.activeSelf)
        {
            TractorIcon.SetActive(false);
        }
        if (TractorTralliIcon.activeSelf)
        {
            TractorTralliIcon.SetActive(false);
        }
        if (TractorTralliMan.activeSelf)
        {
            TractorTralliMan.SetActive(false);
        }
        if (HarvestMan.activeSelf)
        {
            HarvestMan.SetActive(false);
        }
        if (TractorMan.activeSelf)
        {
            TractorMan.SetActive(false);
        }
        isTractorTralli = false;
        isThresher = false;
        isTractor = false;

        TractorFuel.SetActive(false);
        ThresherFuel.SetActive(false);
        TractorTralliFuel.SetActive(false);
    }
}
