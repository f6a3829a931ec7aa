using UnityEngine;

public class Pause : MonoBehaviour 
{
	public static bool pause = false;
	public GameObject Play_after_pause;
	
	// Use this for initialization
	void Start () 
	{
		pause = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0) && !SceneFadeInOut.Fading) 
		{
			Ray screen_ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(screen_ray.origin, screen_ray.direction);
			
			// Tapping Pause stops the clock and shows the play button; tapping either while paused
			// starts it again, and the play button goes through Destroy_Play_after_pause.
			if (!Please_Rate.Rate_Status && hit.collider!= null && hit.collider.gameObject.name == "Pause" && !pause) 
			{
				Instantiate (Play_after_pause, transform.position, transform.rotation);
				pause = true;
				Time.timeScale = 0;
			} 
			else if (!Please_Rate.Rate_Status && hit.collider!= null && pause && (hit.collider.gameObject.name == "Pause" || hit.collider.gameObject.name == "Play_after_pause(Clone)")) 
			{
				pause = false;
				Time.timeScale = 1;
			}
		}
	}
}
