/*
 * Find plays a random sound from Sound_cats and increments Check_Levels.Finded_Items. It does
 * nothing during a fade or after its first call. FixedUpdate then fades the image out over about a
 * second and destroys the object.
 */
using UnityEngine;

public class Find_Item : MonoBehaviour {

	public GameObject[] Sound_cats;

	public GameObject Sound_findedItem;

	int rnd;
	int LengthSegment;

	bool finded;

	UnityEngine.UI.Image _image;
	Color _color;
	public float eventAlphaThreshold;

	void Awake() 
	{
		LengthSegment = Sound_cats.Length;

		_color.r = 1;
		_color.g = 1;
		_color.b = 1;
		_color.a = 1;
		_image = (UnityEngine.UI.Image) this.GetComponent ("Image");
		// Clicks on pixels whose alpha is below this threshold don't hit the image.
		_image.eventAlphaThreshold = eventAlphaThreshold;


		finded = false;

	}

	public void Find() 
	{
		if (!finded && !SceneFadeInOut.Fading) {
			finded = true;
			

			// The index is 0..Length-1; an empty Sound_cats throws here.
			rnd = Random.Range (0, LengthSegment); 
			Instantiate(Sound_cats [rnd], transform.position, transform.rotation);
			Check_Levels.Finded_Items++;
			
		}
	}

	void FixedUpdate () 
	{

		if (finded) {
			_color.a -= 1*Time.deltaTime;
			_image.color = _color;

			if (_image.color.a <= 0) 
			{	
				Destroy (gameObject);
			}
		}
	}
}
