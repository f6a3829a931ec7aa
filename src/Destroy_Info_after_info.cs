using UnityEngine;

public class Destroy_Info_after_info : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The panel removes itself as soon as Info.info is cleared.
		if (!Info.info) {
			Destroy(gameObject);
		} 
	}
}
