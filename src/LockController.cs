/*
 * Manages a colour picker whose colours all start with their first child shown, and opens Menu
 * when a colour is picked while isColourLocked holds.
 */
using UnityEngine;

public class LockController : MonoBehaviour
{

    public GameObject Menu;
    public GameObject[] colours;
    public bool isColourLocked = true;
    // Use this for initialization
    void Start()
    {
        Menu.SetActive(false);
        colourCheck();



    }
    public void colourCheck()
    {
        for (int i = 0; i < colours.Length; i++)
        {
            // Every colour gets its first child activated, whatever its saved state.
            colours[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    public void selectColour()
    {
        // isColourLocked starts true and nothing here clears it, so Menu opens on each pick unless
        // the Inspector value is changed.
        if (isColourLocked)
        {
            Menu.SetActive(true);
            Debug.Log("menu is open.");
        }

        else
        {
            return;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
