/*
 * On a left click outside fades, with no rate prompt showing, it raycasts under the mouse. Hitting
 * "Info" toggles the static info flag and spawns the Info_after_Info panel at the camera, z -6.
 * Hitting that spawned clone clears the flag.
 */
using UnityEngine;

public class Info : MonoBehaviour 
{
	public static bool info = false;
	public GameObject Info_after_Info;
	public GameObject camera;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0) && !SceneFadeInOut.Fading) 
		{
			Ray screen_ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(screen_ray.origin, screen_ray.direction);
			
			if (!Please_Rate.Rate_Status && hit.collider!= null && hit.collider.gameObject.name == "Info") 
			{
				if (!info) 
				{
					Instantiate (Info_after_Info, new Vector3 (camera.transform.position.x, camera.transform.position.y, -6), transform.rotation );
					info = true;
				} 
				else
				{
					// The panel isn't destroyed here; Destroy_Info_after_info removes it once info
					// is false.
					info = false;
				}
			} 
			else if (!Please_Rate.Rate_Status && hit.collider!= null && hit.collider.gameObject.name == "Info_after_Info(Clone)") 
			{
				if (info) 
				{
					info = false;
				} 
				
			}
		}
	}
}
