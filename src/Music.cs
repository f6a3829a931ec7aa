/*
 * Keeps the static music flag in step with the MusicVolume key in PlayerPrefs, where 0 means off
 * and 1 means on, and adds a child stop icon when music is off. A click on the object named Music
 * toggles the flag and saves it, unless SceneFadeInOut.Fading or Please_Rate.Rate_Status is true.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	public static bool music = true;
	public GameObject Stop_music;

	public bool isMenu;
	// Use this for initialization

	void Awake () {
		if (PlayerPrefs.HasKey ("MusicVolume")) {
			int tmp = PlayerPrefs.GetInt ("MusicVolume");
			if(tmp==0){
				GameObject stopIcon= (GameObject)Instantiate (Stop_music, transform.position, transform.rotation);
				stopIcon.transform.SetParent(gameObject.transform);
				music=false;
			}
			if(tmp==1){
				music = true;
			}
		} else {
			// A missing key defaults to music on and is written back at once.
			PlayerPrefs.SetInt ("MusicVolume", 1);
			PlayerPrefs.Save();
			music = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
			Ray r = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (r.origin, r.direction);
			if (Please_Rate.Rate_Status == false && hit.collider != null && hit.collider.gameObject.name == "Music") {
			if (music == true) {
				GameObject stopIcon= (GameObject)Instantiate (Stop_music, transform.position, transform.rotation);
				stopIcon.transform.SetParent(gameObject.transform);
				music=false;
				PlayerPrefs.SetInt ("MusicVolume", 0);
				PlayerPrefs.Save();
			} else {
				music = true;
				PlayerPrefs.SetInt ("MusicVolume", 1);
				PlayerPrefs.Save();
			}
			}

		}
	}
}
