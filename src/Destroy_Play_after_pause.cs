using UnityEngine;

public class Destroy_Play_after_pause : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Exists only while paused and destroys itself once Pause.pause is false.
		if (!Pause.pause) {
			Destroy(gameObject);
		} 
	}
}
