using UnityEngine;
using UnityEngine.UI;

public class SceneFadeInOut : MonoBehaviour {

	/// <summary>
	/// True while the screen fades in or out; taps are ignored meanwhile.
	/// </summary>
	public static bool Fading;

	public float fadeSpeed;

	Image image_;
	Color color_;
	bool sceneStarting;
	int level_;

	void Awake () {
		image_ = GetComponent<Image> ();
		color_ = image_.color;
		color_.a = 1;
		image_.color = color_;
		sceneStarting = true;
		Fading = true;
	}

	void Update () {
		// The scene starts opaque and fades to clear.
		if (sceneStarting) {
			color_.a -= fadeSpeed * Time.deltaTime;
			if (color_.a <= 0) {
				color_.a = 0;
				sceneStarting = false;
				Fading = false;
			}
		} else if (Fading) {
			// EndScene fades back to opaque, then loads the level.
			color_.a += fadeSpeed * Time.deltaTime;
			if (color_.a >= 1) {
				color_.a = 1;
				Application.LoadLevel (level_);
			}
		}
		image_.color = color_;
	}

	public void EndScene (int level) {
		sceneStarting = false;
		Fading = true;
		level_ = level;
	}
}
