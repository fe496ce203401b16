/*
 * Sets the music volume from the stored "volumeSound" (default 1.0) at Awake and on audioChanged.
 */
using UnityEngine;

public class menuSoundController : MonoBehaviour {
	void Awake(){
		MusicManager.Instance.audio.volume = PlayerPrefs.GetFloat("volumeSound", 1.0f);
	}
	public void audioChanged(){
		MusicManager.Instance.audio.volume = PlayerPrefs.GetFloat("volumeSound", 1.0f);
	}
}
