/*
 * Publishes itself as the static me so other scripts can reach its two buttons. It toggles
 * Zoom_Manager.zoom, which NO_Find_Item reads, on clicks over Zoom_IN or Zoom_OUT while not fading
 * or rating, showing Zoom_OUT while zoomed and Zoom_IN otherwise.
 */
using UnityEngine;

public class Zoom_Manager : MonoBehaviour {
	public static bool zoom;


	public GameObject Zoom_IN;
	public GameObject Zoom_OUT;
	public static Zoom_Manager me;
	// Use this for initialization
	void Start () {
		// Other scripts reach the buttons through me, so this must run before they use it.
		me = this;
		zoom = false;
		me.Zoom_IN.SetActive (true);
		me.Zoom_OUT.SetActive (false);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
			
			Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (touchPos, Vector2.zero);
			if (Please_Rate.Rate_Status == false && hit.collider != null) {
				if (hit.collider.gameObject.name == "Zoom_IN" || hit.collider.gameObject.name == "Zoom_OUT") {
					if (zoom == false) {
						zoom = true;
						me.Zoom_IN.SetActive (false);
						me.Zoom_OUT.SetActive (true);
					} else {
						zoom = false;
						me.Zoom_IN.SetActive (true);
						me.Zoom_OUT.SetActive (false);
					}
				}
			}
		}
	}
}
