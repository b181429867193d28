/*
 * Plays or stops this object's audio at start, per the saved MusicOn string.
 */
using UnityEngine;

public class BGMusicManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("MusicOn") == "True"){
			audio.Play ();
			AudioListener.volume = 1.0f;
		}
		if(PlayerPrefs.GetString("MusicOn") == "False"){
			audio.Stop();
		}
	}
}
