using UnityEngine;

public class Time_Destroy : MonoBehaviour {
	public float time;
	
	// Update is called once per frame
	void Update () {
		// Object lives for time seconds, then is destroyed.
		time -= Time.deltaTime;
		if (time < 0) {
			Destroy(gameObject);	
		}
	}
}
