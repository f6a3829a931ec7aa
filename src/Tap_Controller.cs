using UnityEngine;

public class Tap_Controller : MonoBehaviour {

	/// <summary>
	/// Set by a tap; Move_Player uses it up with a jump.
	/// </summary>
	public static bool Tap;

	void Start () {
		Tap = false;
	}

	void Update () {
		// Taps count only while no scene fades and the game isn't paused.
		if (Input.GetMouseButtonDown (0) && !SceneFadeInOut.Fading && !Pause.pause) {
			Tap = true;
		}
	}
}
