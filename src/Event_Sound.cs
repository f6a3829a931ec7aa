/*
 * Plays the sounds prefab, if one is assigned, on the first 2D trigger entry only.
 */
using UnityEngine;

public class Event_Sound : MonoBehaviour {

	public GameObject sounds;

	bool check_sound;
	bool check_event;

	void Start () {

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (!check_sound && !check_event) {
			if (sounds) {
				Instantiate(sounds, transform.position, transform.rotation);
			}
			// Both flags latch true, so later entries play nothing.
			check_sound = true;
			check_event = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
