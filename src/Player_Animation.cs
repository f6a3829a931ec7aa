using UnityEngine;

public class Player_Animation : MonoBehaviour {
	private Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
		// The jump trigger is set whenever the player cannot jump and cleared while it can.
		if (Move_Player.status_jump == true) {
			anim.ResetTrigger ("Jump");
		}
		if (Move_Player.status_jump == false) {

			anim.SetTrigger ("Jump");
		}
	}
}
