/*
 * Adds one point per interval of play, with the interval chosen by CameraController.CurLevel, and
 * shares the score through static fields. FixedUpdate only raises the update and save flags;
 * Update then rewrites the text and stores the new BestScore in PlayerPrefs. Menu instances show
 * BestScore instead, and star instances skip both the text and the saving.
 */
using UnityEngine;

public class ScoreUpdate : MonoBehaviour {
public float time_Level_1;
public float time_Level_2;
public float time_Level_3;
float check_time;
float time;

	public GameObject player;

	public static int BestScore;
	public static int cur_Score;
	public static bool status_Update_cur_Score;
	public static bool status_Save_cur_Score;
		
		public bool isMenu;
		public bool isStar;
	public bool isBackFont;
	TextMesh TextMesh_ ;
void Awake(){
	// A level outside 1 to 3 leaves time at 0, so a point is added on every physics step.
	if (CameraController.CurLevel == 1) {
		time=time_Level_1;
	}
	if (CameraController.CurLevel == 2) {
		time=time_Level_2;
	}
	if (CameraController.CurLevel == 3) {
		time=time_Level_3;
	}
check_time=time;
		if (PlayerPrefs.HasKey ("BestScore")) {
			BestScore =PlayerPrefs.GetInt ("BestScore");
		} else {
			PlayerPrefs.SetInt("BestScore",0);
			PlayerPrefs.Save();
			BestScore=0;
		}
		cur_Score=0;
		TextMesh_ =(TextMesh)GetComponent("TextMesh");
		if (isMenu == true) {
			if(isStar == false){
				TextMesh_.text = "" + BestScore;
			}
		} else {
			if(isStar == false){
				TextMesh_.text = "Score: " + cur_Score;
			}
		}
		status_Update_cur_Score=false;
		status_Save_cur_Score=false;
}
	void Start () {
	
	}
	void Update () {
		if (status_Update_cur_Score == true && isStar == false) {
			TextMesh_.text = "Score: " + cur_Score;
			status_Update_cur_Score=false;
		}
		if (status_Save_cur_Score == true && isStar == false) {
			PlayerPrefs.SetInt("BestScore",cur_Score);
			PlayerPrefs.Save();
			BestScore=cur_Score;
			status_Save_cur_Score=false;
		}

	}
	void FixedUpdate(){
		if (isMenu == false && player != null) {
						time -= Time.fixedDeltaTime;
						if (time < 0) {
								cur_Score++;
								// Example: with BestScore at 5, reaching 6 sets the save flag, so
								// Update records 6.
								if (cur_Score > BestScore) {
										status_Save_cur_Score = true;
								}
								status_Update_cur_Score = true;
								time = check_time;
						}
				}
	}
}
