using UnityEngine;

public class Destroy_Stop_music : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Exists only while music is off and destroys itself once Music.music is true.
		if (Music.music) {
			Destroy(gameObject);
		} 
	}
}
