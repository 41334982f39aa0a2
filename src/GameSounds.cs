using UnityEngine;

/// <summary>
/// Plays the menu's click sound on this object's AudioSource.
/// </summary>
public class GameSounds : MonoBehaviour {

	public AudioClip ButtonClickSound;

	public void ButtonClick(){
		GetComponent<AudioSource> ().PlayOneShot (ButtonClickSound);
	}
}
