/*
 * Mirrors Music.music onto this object's AudioSource every frame: full volume when on, silent when
 * off.
 */
using UnityEngine;

public class Music_Volume : MonoBehaviour {

	void Awake () {
		if (Music.music == true) {
			GetComponent<AudioSource> ().volume = 1f;
		} else {
			GetComponent<AudioSource> ().volume = 0f;	
		}
	}
	void Update () {
		if (Music.music == true) {
			GetComponent<AudioSource> ().volume = 1f;
		} else {
			GetComponent<AudioSource> ().volume = 0f;	
		}
	}
}
