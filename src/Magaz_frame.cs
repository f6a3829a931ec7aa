using UnityEngine;

public class Magaz_frame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Finds the selected player model by name every frame and snaps the frame onto it.
		GameObject player_model = GameObject.Find ("Magaz_player_" + Load_Prefs.player);
		transform.position = player_model.transform.position;
	}
}
