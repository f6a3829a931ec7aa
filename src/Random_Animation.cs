/*
 * At start, sets the default clip's state to a random normalized time between 0 and 1.
 */
using UnityEngine;

public class Random_Animation : MonoBehaviour {


	public Animation anim;
	public AnimationClip anim_clip;

	// Use this for initialization
	void Start () {
		anim=GetComponent<Animation>();		
		anim_clip=anim.clip;
		float rnd=Random.Range(0f,1f);
		anim[anim.clip.name].normalizedTime = rnd;
	}
	
	void Update () {
	
	}
}
