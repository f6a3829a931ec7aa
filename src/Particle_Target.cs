using UnityEngine;

public class Particle_Target : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// The player is looked up again if it was missing, so the follower reattaches after
		// respawn.
		if (target == null) {
			target = GameObject.FindGameObjectWithTag ("Player");
		}
		if (target != null) {
			transform.position = target.transform.position;
		}
	}
}
