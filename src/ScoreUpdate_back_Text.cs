/*
 * Copies the text of the linked object's TextMesh onto this object's TextMesh whenever the two
 * differ, checked every frame.
 */
using UnityEngine;

public class ScoreUpdate_back_Text : MonoBehaviour {
	public GameObject text;
	TextMesh TextMesh_text;
	TextMesh TextMesh_ ;
	// Use this for initialization
	void Awake () {
		TextMesh_text =(TextMesh)text.GetComponent("TextMesh");

		TextMesh_ =(TextMesh)GetComponent("TextMesh");
	
	}
	
	void Start () {

	}
	void Update () {
		if (TextMesh_.text != TextMesh_text.text) {
			TextMesh_.text = TextMesh_text.text;		
		}
	}
}
