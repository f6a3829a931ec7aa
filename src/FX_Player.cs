using UnityEngine;

public class FX_Player : MonoBehaviour {

	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Tracks the player every frame and removes itself once the player object is gone.
		if (player != null) {
			transform.position = player.transform.position;
		} else {
			Destroy(gameObject);
		}
	}
}
