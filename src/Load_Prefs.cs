using UnityEngine;

public class Load_Prefs : MonoBehaviour {

	public static int cristall;
	public static int best_score;
	public static int player;

	void Awake () {
		cristall = Load ("cristall");
		best_score = Load ("best_score");
		player = Load ("player");
	}

	// A missing key defaults to 0 and is saved, as CameraController does with "CurLevel".
	int Load (string key) {
		if (!PlayerPrefs.HasKey (key)) {
			PlayerPrefs.SetInt (key, 0);
			PlayerPrefs.Save ();
		}
		return PlayerPrefs.GetInt (key);
	}
}
