/*
 * Tracks the run's score as the player's x position, rounded up, and shows it in a Text. When the
 * player stops, it plays a finish sound, spawns the best-score panel as a child, saves the
 * collected crystals to PlayerPrefs and raises a static flag that other code reads. Start resets
 * the static counters for each scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cur_Score : MonoBehaviour {

	const string display = "{0}";

	public GameObject player;

	public static bool New_Best_Score_adMob = false;
	public GameObject New_Best_Score;
	public GameObject Sound_player_fin;

	Text text_;
	public static int cur_cristall;
	public static int cur_score;

	int check_cur_score;
	bool check_New_Best_Score;

	// Use this for initialization
	void Start () {
		cur_cristall = 0;
		cur_score = 0;
		check_cur_score = 0;
		check_New_Best_Score = false;
		text_ = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if (player == null) {
			player = GameObject.FindGameObjectWithTag("Player");
		}

		// check_New_Best_Score latches, so the finish step runs once even though player_stop stays
		// true.
		if (!check_New_Best_Score && Move_Player.player_stop) {
			check_New_Best_Score = true;
			Instantiate(Sound_player_fin, transform.position, transform.rotation);
			GameObject finished_New_Best_Score = Instantiate(New_Best_Score, new Vector2(transform.position.x, 0), transform.rotation) as GameObject;
			finished_New_Best_Score.transform.SetParent (gameObject.transform);
			finished_New_Best_Score.GetComponent<RectTransform> ().localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			PlayerPrefs.SetInt("cristall", Load_Prefs.cristall + cur_cristall);
			PlayerPrefs.Save();
			New_Best_Score_adMob = true;
		}

		if (player != null && player.transform.position.x > 0 && cur_score >= check_cur_score) {
			// CeilToInt rounds up, so x = 3.2 scores 4; the score follows x and can drop if the
			// player moves back.
			cur_score = Mathf.CeilToInt (player.transform.position.x);
			check_cur_score = cur_score;
		}

		text_.color = new Color (1,1,1);
		text_.text = string.Format(display, cur_score);
	}
}
