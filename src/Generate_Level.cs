using UnityEngine;

public class Generate_Level : MonoBehaviour {
	
	public Transform Main_Camera;

	public GameObject[] Zones;

	public int check_Num;
	public int rnd;

	int LengthSegment;

	float check_x;


	// Use this for initialization
	void Start () 
	{
		LengthSegment = Zones.Length;
		check_x = 20;

	}
	
	// Update is called once per frame
	void Update () 
	{
			// Each zone is 20 units wide. The next zone spawns at check_x once the camera passes
			// check_x - 20: first at 20, then at 40 once the camera is past 20.
			if (Main_Camera.transform.position.x + 20 > check_x) {
				// Rerolls until the zone differs from the last one. This needs at least two zones.
				while (check_Num == rnd) {
					rnd = Random.Range (0, LengthSegment); // Zones + random одина	ковые сегменты
				}
				Instantiate (Zones [rnd], new Vector2 (check_x, 0), Quaternion.identity);
				check_x = check_x + 20;
				check_Num = rnd;
			}

	}
}
