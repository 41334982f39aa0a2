/*
 * Builds the level-select screen from saved unlock flags. Each of nine level buttons, starting
 * with level two, is disabled while its flag is 0, or has its first child removed once unlocked. A
 * scrollbar is stepped left or right by a fixed amount.
 */
using UnityEngine.UI;
using UnityEngine;

public class LevelLockManager : MonoBehaviour {

    public Scrollbar viewSlider;
    public  float slideValue;

    int levelTwo;
    int levelThree;
    int levelFour;
    int levelFive;
    int levelSix;
    int levelSeven;
    int levelEight;
    int levelNine;
    int levelTen;
    public GameObject[] buttons;

    /// <summary>
    /// Slot i holds the flag for level i + 2 and drives buttons[i], so buttons needs at least nine
    /// entries in that order.
    /// </summary>
    int[] levelLocks = new int[9];

    private void Awake()
    {
         levelTwo = PlayerPrefs.GetInt("levelTwo");
         // The key spelling "levelThere" matches what GameManager.unlockLevels writes.
         levelThree = PlayerPrefs.GetInt("levelThere");
         levelFour = PlayerPrefs.GetInt("levelFour");
         levelFive = PlayerPrefs.GetInt("levelFive");
         levelSix = PlayerPrefs.GetInt("levelSix");
         levelSeven = PlayerPrefs.GetInt("levelSeven");
         levelEight = PlayerPrefs.GetInt("levelEight");
         levelNine = PlayerPrefs.GetInt("levelNine");
         levelTen = PlayerPrefs.GetInt("levelTen");

    }
    // Use this for initialization
    void Start () {

        

        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThree;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;

        lockUnlock();

    }
	
    void lockUnlock()
    {
        for(int i=0; i< levelLocks.Length; i++)
        {
            int num = levelLocks[i];
            if(num == 0)
            {
                Debug.Log("value of num is now  " + num);
                buttons[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                // An unlocked button has its first child destroyed rather than hidden, and keeps
                // the interactable state it was given in the Inspector.
                Destroy(buttons[i].transform.GetChild(0).gameObject);
            }
           

        }


    }
    public void startLevel(int levelNumber)
    {
        // The chosen number is stored in PlayerPositionManager.currentLevel before the loading
        // scene opens.
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("loading");
    }

    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }

    public void moveLeft()
    {
        // Scrollbar.value is clamped to 0..1, so with a value of 0.9 and slideValue 0.25 the
        // result stops at 1.
        viewSlider.value = viewSlider.value + slideValue;
    }
    public void moveRight()
    {
        viewSlider.value = viewSlider.value - slideValue;

    }
}
