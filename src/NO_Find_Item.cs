/*
 * Eases this object's uniform scale toward 2 while Zoom_Manager.zoom is set. When the flag is
 * cleared, it eases the scale back toward 1 and moves the position toward the origin. Each target
 * is snapped to exactly once it is reached, since SmoothDamp only approaches it.
 */
using UnityEngine;

public class NO_Find_Item : MonoBehaviour {
	float xVelocity = 0.0f;
	
	float yVelocity = 0.0f;
	
	float scaleVelocity = 0.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate(){
		float speed_scale=10f;
		float speed=10f;
		if(Zoom_Manager.zoom == true)
		{
			if(this.transform.localScale.x< 2f)
			{
				// Scale is read from x alone, and the result is written to all three axes.
				float curScale = Mathf.SmoothDamp(this.transform.localScale.x,2f,ref scaleVelocity,Time.deltaTime*speed_scale);
				this.transform.localScale = new Vector3(curScale,curScale,curScale);
			}
			else if(this.transform.localScale.x >= 2f)
			{
				this.transform.localScale = new Vector3(2f,2f,2f);
			}
			
		}
		if(Zoom_Manager.zoom == false)
		{
			if(this.transform.localScale.x > 1f)
			{
				
				
				float curX = Mathf.SmoothDamp(this.transform.position.x,0f,ref xVelocity,Time.deltaTime*speed);
				float curY = Mathf.SmoothDamp(this.transform.position.y,0f,ref yVelocity,Time.deltaTime*speed);
				
				// z is forced to 0 while the object returns to the origin.
				this.transform.position = new Vector3(curX,curY,0f);
				
				float curScale = Mathf.SmoothDamp(this.transform.localScale.x,1f,ref scaleVelocity,Time.deltaTime*speed_scale);
				this.transform.localScale = new Vector3(curScale,curScale,curScale);
			}
			else if(this.transform.localScale.x <= 1f)
			{
				this.transform.localScale = new Vector3(1f,1f,1f);
				this.transform.position = new Vector3(0f,0f,0f);
			}
		}
		
	}
}
