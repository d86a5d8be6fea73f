/*
 * When enable is set, the camera's orthographic size is scaled once, in Awake, by the screen's
 * height-to-width ratio divided by 0.75.
 */
using UnityEngine;

public class CameraRatioAjust : MonoBehaviour {
	public bool enable = false;
	float h;
	float w;
	float ortho;

	void Awake () {
		if(enable)
		{
		
		float h = Screen.height;
		float w = Screen.width;
		float ratio = (h / w);
		float baseRatio = 0.75f;
		// Example: at 1920x1080, 1080/1920 = 0.5625, and 0.5625/0.75 = 0.75, so the size shrinks
		// by a quarter.
		float sizeScale = ratio / baseRatio;
		ortho = this.GetComponent<Camera>().orthographicSize;
		this.GetComponent<Camera>().orthographicSize = ortho *sizeScale;
		}
	}
	
	void Start () {
		
	}

	void Update () {

	}

}
