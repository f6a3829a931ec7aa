using UnityEngine;

public class Check_Levels : MonoBehaviour {

	public static int Finded_Items;
	public static int CurLevel;

	void Awake () {
		Finded_Items = 0;
		if (PlayerPrefs.HasKey ("CurLevel")) {
			CurLevel = PlayerPrefs.GetInt ("CurLevel");
		} else {
			PlayerPrefs.SetInt ("CurLevel", 1);
			PlayerPrefs.Save ();
			CurLevel = 1;
		}
	}

	void Update () {
		// Each tap uses one of the taps left; Left_to_reload redraws its label on refresh.
		if (Input.GetMouseButtonDown (0) && !SceneFadeInOut.Fading && Left_to_reload.Cur_Count_Click > 0) {
			Left_to_reload.Cur_Count_Click--;
			Left_to_reload.refresh = true;
		}

		// All five found: the next level is saved and the scene ends toward it (level N plays in
		// scene N + 1).
		if (Finded_Items >= 5 && !SceneFadeInOut.Fading) {
			PlayerPrefs.SetInt ("CurLevel", CurLevel + 1);
			PlayerPrefs.Save ();
			GameObject.Find ("SceneFadeInOut").GetComponent<SceneFadeInOut> ().EndScene (CurLevel + 2);
		}
	}
}
