/*
 * On its first Update, replaces itself with one of five prefabs chosen by the camera's x in
 * 100-unit bands; for example, x 250 picks index 2. At x of 0 or less, num keeps its set value.
 */
using UnityEngine;

public class Svetlyak_pos : MonoBehaviour {

	public GameObject cam;
	public GameObject[] Svetlyak;
	public int num;
	// Use this for initialization
	void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		if (cam.transform.position.x > 0) {
			num=0;
		}
		if (cam.transform.position.x > 100) {
			num=1;
		}
		if (cam.transform.position.x > 200) {
			num=2;
		}
		if (cam.transform.position.x > 300) {
			num=3;
		}
		if (cam.transform.position.x > 400) {
			num=4;
		}
		Instantiate (Svetlyak [num], transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
