/*
 * Reskins the level to a season chosen in saved prefs. ChangeEnviorment picks summer, winter or
 * storm. Each variant assigns one material per object group to every listed renderer, sets the sky
 * manager's Timeline, activates its own camera particle object and destroys the other two. Storm
 * reuses the summer materials and differs only in its Timeline value and rain particles. BlackOut
 * is activated before any variant runs.
 */
using UnityEngine;

public class EnviormentSetting : MonoBehaviour
{

    [Header("Winter Materials")]
    public Material SnowRoad;
    public Material SnowGround;
    public Material SnowTrees;
    public Material SnowRocks;
    public Material SnowHomes;
    public Material SnowWood;
    public Material SnowParkingArea;
    public Material SnowRoadEnd;
    public Material SnowGarage;

    [Header("Summer Materials")]
    public Material GreenRoad;
    public Material GreenGround;
    public Material GreenTrees;
    public Material GreenRocks;
    public Material GreenHomes;
    public Material GreenWood;
    public Material GreenParkingArea;
    public Material GreenRoadEnd;
    public Material GreenGarage;

    /// <summary>
    /// Each array entry must carry a Renderer, because the variants call
    /// GetComponent&lt;Renderer&gt;() on every element and set its material with no null check.
    /// </summary>
    [Header("Environment Objects")]
    public GameObject[] Road;
    public GameObject[] Ground;
    public GameObject[] Trees;
    public GameObject[] Wood;
    public GameObject[] ParkingArea;
    public GameObject[] RoadEnd;
    public GameObject[] Rocks;
    public GameObject[] Homes;
    public GameObject[] GarageGrounds;

    /// <summary>
    /// Only one of these three particle objects survives a season switch; the other two are
    /// destroyed rather than deactivated.
    /// </summary>
    [Header("Camera Particles")]
    public GameObject leaves;
    public GameObject Snow;
    public GameObject rain;
    public GameObject BlackOut;

    [Header("Sky Manager")]
    [SerializeField] private uSkyManager skyManager;


    // Use this for initialization
    void Start()
    {
        // The season is applied at start only while the "isNewEnvi" pref reads 0, which is also
        // what a missing key returns.
        if (PlayerPrefs.GetInt("isNewEnvi") == 0)
        {
            ChangeEnviorment();
        }
    }

    public void ChangeEnviorment()
    {
        BlackOut.SetActive(true);
        // Flags are tested in the order Summer, Winter, Storm, so if more than one is 1 the
        // earliest wins. With none set, only BlackOut is activated and the scene keeps its
        // authored materials and particles.
        if (PlayerPrefs.GetInt("Summer", 0) == 1)
        {
            GreenEnviorment();

        }
        else if (PlayerPrefs.GetInt("Winter", 0) == 1)
        {
            SnowEnviorment();
        }
        else if (PlayerPrefs.GetInt("Storm", 0) == 1)
        {
            stormEnvironment();
        }

    }

    /// <summary>
    /// Summer: green materials on all nine object groups, Timeline 13, and the leaves particles
    /// switched on.
    /// </summary>
    private void GreenEnviorment()
    {
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = GreenRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = GreenGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = GreenTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = GreenWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = GreenParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = GreenRoadEnd;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = GreenRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = GreenHomes;
        }
        for (int i = 0; i < GarageGrounds.Length; i++)
        {
            GarageGrounds[i].GetComponent<Renderer>().material = GreenGarage;
        }

        skyManager.Timeline = 13;
        leaves.SetActive(true);

        // Destroying instead of hiding removes Snow and rain for the rest of this scene's life;
        // only leaves remains to be shown.
        Destroy(Snow);
        Destroy(rain);
    }

    /// <summary>
    /// Winter: the same group-by-group pass with the snow materials, the same Timeline value as
    /// summer, and the Snow particles.
    /// </summary>
    private void SnowEnviorment()
    {
        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = SnowRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = SnowGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = SnowTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = SnowWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = SnowParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = SnowRoadEnd;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = SnowRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = SnowHomes;
        }
        for (int i = 0; i < GarageGrounds.Length; i++)
        {
            GarageGrounds[i].GetComponent<Renderer>().material = SnowGarage;
        }

        skyManager.Timeline = 13;
        Snow.SetActive(true);

        Destroy(leaves);
        Destroy(rain);
    }

    /// <summary>
    /// Storm keeps the green materials and differs from summer only in its Timeline value of 21 and
    /// its rain particles.
    /// </summary>
    void stormEnvironment()
    {

        for (int i = 0; i < Road.Length; i++)
        {
            Road[i].GetComponent<Renderer>().material = GreenRoad;
        }
        for (int i = 0; i < Ground.Length; i++)
        {
            Ground[i].GetComponent<Renderer>().material = GreenGround;
        }
        for (int i = 0; i < Trees.Length; i++)
        {
            Trees[i].GetComponent<Renderer>().material = GreenTrees;
        }
        for (int i = 0; i < Wood.Length; i++)
        {
            Wood[i].GetComponent<Renderer>().material = GreenWood;
        }
        for (int i = 0; i < ParkingArea.Length; i++)
        {
            ParkingArea[i].GetComponent<Renderer>().material = GreenParkingArea;
        }
        for (int i = 0; i < RoadEnd.Length; i++)
        {
            RoadEnd[i].GetComponent<Renderer>().material = GreenRoadEnd;
        }
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].GetComponent<Renderer>().material = GreenRocks;
        }
        for (int i = 0; i < Homes.Length; i++)
        {
            Homes[i].GetComponent<Renderer>().material = GreenHomes;
        }
        for (int i = 0; i < GarageGrounds.Length; i++)
        {
            GarageGrounds[i].GetComponent<Renderer>().material = GreenGarage;
        }

        skyManager.Timeline = 21;
        rain.SetActive(true);

        Destroy(Snow);
        Destroy(leaves);
    }







}
