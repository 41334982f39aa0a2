using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spins the loading icon and, after one second of real delay, loads the gameplay scene.
/// </summary>
public class LoadingSpin : MonoBehaviour
{
    public GameObject GameSounds;
    public Vector3 rotationDirection;
    // Use this for initialization
    IEnumerator Start()
    {

        // Mutes the game sounds for the transition.
        GameSounds.GetComponent<AudioSource>().volume = 0f;
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("GamePlay");


    }
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(rotationDirection * Time.deltaTime);
    }
}
