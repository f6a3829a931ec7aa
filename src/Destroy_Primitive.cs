using UnityEngine;

public class Destroy_Primitive : MonoBehaviour 
{
	public GameObject FX_Fin;
	public GameObject Sound_Box_fin;

	int rnd;

	public bool destroy;
	
	void Awake () 
	{
		// Integer Range excludes the max, so the torque is -100..99.
		rnd = Random.Range (-100, 100);
		GetComponent<Rigidbody2D>().AddTorque (rnd);

		destroy = false;
	}
	
	void Update () 
	{
		// Setting destroy spawns the finish effect and sound, then removes the object on the next
		// Update.
		if (destroy) {
			Instantiate (FX_Fin, transform.position, transform.rotation);
			Instantiate (Sound_Box_fin, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
