/*
 * Sets Move_Player.player_stop when an object tagged Player collides with this one, which freezes
 * the player's movement.
 */
using UnityEngine;

public class Set_Player_Stop : MonoBehaviour {
        private Rigidbody2D rigidbody;

	void Start () {
			rigidbody = GetComponent<Rigidbody2D> ();
	
	}
	void OnCollisionEnter2D(Collision2D other) {
		if (other.gameObject.tag == "Player") {
			Move_Player.player_stop = true;
		}
 	}
	void Update () {
	}
}
