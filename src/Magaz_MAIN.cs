/*
 * Drives a shop panel animation from the static status_Magaz_activate flag. Show and Hide set the
 * flag with a button sound, and Escape clears it. Update plays "Magaz_MAIN" forward when the flag
 * turns on and backward when it turns off. status_anim records the last direction, so each change
 * plays once.
 */
using UnityEngine;

public class Magaz_MAIN : MonoBehaviour 
{
	public GameObject Sound_but;

	public static bool status_Magaz_activate;
	public static bool status_Magaz_animation;

	public int status_anim;

	public bool Button_back;

	Animation anim;

	// Use this for initialization
	void Start () 
	{
		status_Magaz_activate = false;


		anim = GetComponent<Animation> ();

		status_anim = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Input.GetKeyDown (KeyCode.Escape) && !SceneFadeInOut.Fading && status_Magaz_activate) {
			status_Magaz_activate = false;
		}

		// Back-button instances skip the animation and only serve the Show and Hide calls.
		if (!Button_back) {		//для back
			if (status_Magaz_activate && status_anim == 0) {	
			
				anim ["Magaz_MAIN"].speed = 1;
				anim.Play ("Magaz_MAIN");

				status_anim = 1;


			}
			if (!status_Magaz_activate && status_anim == 1) {

			
				anim ["Magaz_MAIN"].speed = -1;
				// Starting at the clip's length with speed -1 plays it in reverse back to the
				// start.
				anim ["Magaz_MAIN"].time = anim ["Magaz_MAIN"].length;
				anim.Play ("Magaz_MAIN");

			

				status_anim = 0;
			}

			if(anim.isPlaying) {
				status_Magaz_animation = true;
			} else {
				status_Magaz_animation = false;
			}
		}
	}

	public void Show_Magaz_Main()
	{
		Instantiate(Sound_but, transform.position, transform.rotation);
		status_Magaz_activate = true;
	}

	public void Hide_Magaz_Main()
	{
		Instantiate(Sound_but, transform.position, transform.rotation);
		status_Magaz_activate = false;
	}

}
