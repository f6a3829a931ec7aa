/*
 * Toggles the static Zoom.zoom flag when a click lands on an object named Zoom_IN or Zoom_OUT, and
 * swaps which of Zoom_Manager.me's two buttons is active. Start needs Zoom_Manager.me to be set
 * already, and only Zoom_Manager.Start sets it.
 */
using UnityEngine;

public class Zoom : MonoBehaviour {
	public static bool zoom;
	// Use this for initialization
	void Start () {
		zoom = false;

		Zoom_Manager.me.Zoom_IN.SetActive (true);
		Zoom_Manager.me.Zoom_OUT.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
			
			Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// A ray with zero direction tests just the clicked point.
			RaycastHit2D hit = Physics2D.Raycast (touchPos, Vector2.zero);
			if (Please_Rate.Rate_Status == false && hit.collider != null) {
				if (hit.collider.gameObject.name == "Zoom_IN" || hit.collider.gameObject.name == "Zoom_OUT") {
					if (zoom == false) {
						zoom = true;
						Zoom_Manager.me.Zoom_IN.SetActive (false);
						Zoom_Manager.me.Zoom_OUT.SetActive (true);
					} else {
						zoom = false;
						Zoom_Manager.me.Zoom_IN.SetActive (true);
						Zoom_Manager.me.Zoom_OUT.SetActive (false);
					}
				}
			}
		}
	}
}
