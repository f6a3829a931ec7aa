/*
 * Shows the remaining clicks in a TextMesh; setting the static refresh flag redraws the count.
 * When clicks run out with fewer than 5 items found, it stops the music and plays the failure
 * sound once. Once that sound is gone and no fade runs, it ends the scene with CurLevel + 1.
 */
using UnityEngine;

public class Left_to_reload : MonoBehaviour {

	public int Count_Click;

	public static int Cur_Count_Click;

	public static bool refresh;

	public GameObject Sound_NO_findedItem;

	public GameObject check_Sound_NO_Fin_Level;

	TextMesh TextMesh_;
	

	bool chek_NO_fin;
	
	void Awake () 
	{
		Cur_Count_Click = Count_Click;
		refresh = false;
		chek_NO_fin = false;
		TextMesh_ = (TextMesh) this.GetComponent("TextMesh");
		TextMesh_.text = Cur_Count_Click.ToString();
		
		

	}
	
	// Update is called once per frame
	void Update () 
	{
		

		if (refresh) 
		{
			TextMesh_.text = Cur_Count_Click.ToString();
			refresh = false;
		}


		if (Cur_Count_Click <= 0 && Check_Levels.Finded_Items < 5 && !chek_NO_fin) { // если найдены не все итемы и кол. нажатий 0
			Music.music = false;
			Instantiate(Sound_NO_findedItem, transform.position, transform.rotation);
			chek_NO_fin = true;
		}

		if (chek_NO_fin && !SceneFadeInOut.Fading) {
			// Waits until the failure-sound clone, found by its clone name, has been destroyed.
			check_Sound_NO_Fin_Level = GameObject.Find ("NO_findedItem(Clone)");
			if (check_Sound_NO_Fin_Level == null) {
				GameObject.Find ("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene (Check_Levels.CurLevel + 1);
			}
		 }
	}
}
