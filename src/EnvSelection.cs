/*
 * Drives an environment-selection panel. It shows the saved coin balance, marks the first
 * environment as locked or owned from saved prefs, and sells it for coins. On a valid pick it
 * hides this panel behind the blackout and loading visuals. Lock state lives in each environment
 * button's first child: active means locked.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnvSelection : MonoBehaviour
{
    public static string levelName;
    public GameObject busSelection;
    public GameObject LoadingSpin;
    public GameObject BlackOut;
    private int totalCoinsCount;
    public Text TotalCoins;
    public GameObject LockEnv1;

    void Start()
    {
        totalCoinsCount = PlayerPrefs.GetInt("TotalCoins");
       
        TotalCoins.text = totalCoinsCount.ToString();

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts with the lock
        // overlay shown.
        if (PlayerPrefs.GetInt("LockEnv1") == 0)
        {
            LockEnv1.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            LockEnv1.transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    public void SelectEnvNum(int envNum)
    {
        PlayerPrefs.SetInt("SelectedEnv", envNum);
    }

    public void SelectEnv(GameObject env)
    {
        // An active first child marks the environment as still locked, so the click is ignored;
        // SelectEnvNum is expected to have stored the choice beforehand.
        if (env.transform.GetChild(0).gameObject.activeSelf)
        {
            return;
        }
        else
        {
            BlackOut.SetActive(true); 
            LoadingSpin.SetActive(true);
            gameObject.SetActive(false);
            Debug.Log("Selected Env " + PlayerPrefs.GetInt("SelectedEnv"));
           
        }
    }
    public void PurchaseEnv1(int price)
    {
        totalCoinsCount = PlayerPrefs.GetInt("TotalCoins");
        // Example: with 500 coins and a price of 300, the purchase goes through and 200 is saved
        // and shown; with 250 coins nothing changes.
        if (totalCoinsCount >= price)
        {
            BlackOut.SetActive(true);
            LockEnv1.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("LockEnv1", 1);

            int coinsLoss = totalCoinsCount - price;
            PlayerPrefs.SetInt("TotalCoins", coinsLoss);
            TotalCoins.text = coinsLoss.ToString() + "";

        }
        else
        {

        }

    }

    public void Close()
    {
        BlackOut.SetActive(true);
        gameObject.SetActive(false);
        busSelection.SetActive(true);
    }
}
