/*
 * Plays the object's Animation at most once; calls to Play_Anim after the first do nothing.
 */
using UnityEngine;

public class Play_Animation : MonoBehaviour {

	private Animation _anim;

	private bool anim_status;
	void Awake () {
		_anim = (Animation)GetComponent("Animation");
		anim_status = false;
	}

	public void Play_Anim(){
		if (anim_status == false) {

			_anim.Play ();
			anim_status = true;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
