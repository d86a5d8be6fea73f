using UnityEngine;

public class GUICameraResize : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Camera camera = this.GetComponent<Camera>();
		float screenAspect = (float)Screen.width / Screen.height;
		
		// Only a width/height ratio within 0.01 of 1.5 (for example 960x640) gets 320; every other
		// ratio gets 384.
		if(Mathf.Abs(screenAspect-1.5f)<0.01f)
		{
			camera.orthographicSize = 320f;
		}
		else
		{
			camera.orthographicSize = 384f;
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
