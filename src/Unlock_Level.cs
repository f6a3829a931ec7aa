using UnityEngine;

public class Unlock_Level : MonoBehaviour {
/// <summary>
/// Holds lock state and star requirement for other scripts.
/// </summary>
public int _lock;
public int Need_Stars;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
