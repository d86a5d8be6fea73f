/*
 * Three seconds after Start, sets the BoxCollider size to 200 by 180 on an object named
 * LeftTouchPad or RightTouchPad.
 */
using UnityEngine;

public class TouchPad : MonoBehaviour {
	private float tapTimeWindow = 0.0f;
	private float lastSoundTime = 0.0f;
	private BoxCollider bc;
	private bool isFlyButtonPressed = false;
	
	void ResizeTouchPad() {
		if(gameObject.name=="LeftTouchPad" || gameObject.name=="RightTouchPad") {
			bc = GetComponent<BoxCollider>();
			if(bc) {
				bc.size = new Vector2(200f, 180f);	
			}
		}
	}
	
	void Start() {	
	
		Invoke("ResizeTouchPad", 3f);	

	}

}
