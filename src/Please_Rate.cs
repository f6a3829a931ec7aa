using UnityEngine;

public class Please_Rate : MonoBehaviour {

	/// <summary>
	/// True while the rate-this-game prompt is up; the prompt leads to an app store, which isn't here.
	/// </summary>
	public static bool Rate_Status = false;
}
