/*
 * Spawns a random prefab from Primitives every time_spawn seconds while a player is assigned, but
 * only when the saved level matches Level_Activation.
 */
using UnityEngine;using System.Collections;
public class Spawn_Primitives : MonoBehaviour {

	public GameObject player;
	
	public int Level_Activation;
	int CurLevel;
	
	public GameObject[] Primitives;
	
	public float time_spawn;
	float time_check;

	int rnd;
	float rnd2;
	void Awake()
	{
		if(PlayerPrefs.HasKey("CurLevel"))
		{
			
			CurLevel = PlayerPrefs.GetInt("CurLevel");
		}
		else
		{
			PlayerPrefs.SetInt("CurLevel",1);
			PlayerPrefs.Save();
			CurLevel = 1;
		}
		time_check=time_spawn;
	}

	void Update () {
	
	}
	void FixedUpdate(){
		if (Level_Activation == CurLevel) {
			time_spawn -= Time.fixedDeltaTime;
			
			if (time_spawn < 0 && player != null) {
				rnd = Random.Range (0, Primitives.Length);
			// The same random value adds up to one degree of tilt to this spawner on each spawn,
			// so the tilt accumulates, and it also shifts the spawn x: 0.4 gives x 4.6.
			rnd2=Random.Range(-1f,1f);
				transform.Rotate(0f,0f,rnd2);
				Instantiate (Primitives [rnd], new Vector3 (5f-rnd2, transform.position.y, transform.position.z), transform.rotation);
				time_spawn = time_check;
			}
		}
	}
}
