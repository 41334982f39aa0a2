/*
 * Controls level flow. The pause, fail and complete menus stop time through Time.timeScale, resume
 * and Awake set it back to 1, and restart reloads the scene. nextLevel records the unlock for the
 * level after the current one before loading the shared loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject pauseMenu;
    public GameObject levelFailedMenu;
    public GameObject levelCompleteMenu;

    public AudioClip levelCompleteSound;
    public AudioClip levelFailSound;

    AudioSource mAudioSource;

    // Use this for initialization
    void Awake()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here after a pause,
        // fail or complete screen left it at 0.
        Time.timeScale = 1;
        
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);

        // Takes whichever AudioSource Unity finds first in the scene; both result sounds play
        // through it.
        mAudioSource =  FindObjectOfType<AudioSource>();


    }
    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0;
    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }

    public void restartGame()
    {

        Application.LoadLevel(Application.loadedLevel);
        

    }

    public void levelFailed()
    {
        levelFailedMenu.SetActive(true);
        mAudioSource.PlayOneShot(levelFailSound);
        Time.timeScale = 0;
        
    }

    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);
        mAudioSource.PlayOneShot(levelCompleteSound);
       
        Time.timeScale = 0;

        

    }

    /// <summary>
    /// Maps a zero-based level index to the pref key of the level two numbers higher: 0 sets
    /// "levelTwo" and 8 sets "levelTen"; any other value writes nothing. These keys, including
    /// "levelThere", must match what LevelLockManager reads.
    /// </summary>
    void unlockLevels(int number)
    {
        switch (number)
        {
            case 0:

                PlayerPrefs.SetInt("levelTwo", 1);

                break;
            case 1:

                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:

                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:

                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:

                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:

                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:

                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:

                PlayerPrefs.SetInt("levelNine", 1);
                break;
            case 8:

                PlayerPrefs.SetInt("levelTen", 1);
                break;



        }
    }
    public void nextLevel()
    {
        
        // The unlock uses the index before the increment, so finishing level 0 unlocks "levelTwo"
        // and then sets currentLevel to 1.
        unlockLevels(PlayerPositionManager.currentLevel);
        PlayerPositionManager.currentLevel++;
        Application.LoadLevel("loading");
    }

    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }
}
