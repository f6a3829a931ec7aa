/*
 * Shows the current score when cur is set, or the best score when best is set, reading Cur_Score
 * and Load_Prefs each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cur_Score_Prefab : MonoBehaviour {

	const string display = "{0}";
	const string display_new = "new {0}";

	public bool cur; 
	public bool best; 

	Text text_;
	
	// Use this for initialization
	void Start () {
		text_ = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if (cur) {
			text_.color = new Color (1,1,1);
			text_.text = string.Format(display, Cur_Score.cur_score);
		}

		if (best) {
			// Load_Prefs.best_score isn't changed here, so while the run beats it the text stays
			// "new N" in red and best_score is rewritten every frame.
			if (Cur_Score.cur_score > Load_Prefs.best_score) {
				text_.color = new Color (0.91f, 0.29f, 0.24f);
				text_.text = string.Format(display_new, Cur_Score.cur_score);
				PlayerPrefs.SetInt("best_score", Cur_Score.cur_score);
				PlayerPrefs.Save();
			} else {
				text_.color = new Color (1,1,1);
				text_.text = string.Format(display, Load_Prefs.best_score);
			}
		}

	}
}
