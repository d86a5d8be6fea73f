/*
 * Deactivates its game object at start unless running on iOS or Android.
 */
using UnityEngine;

public class PlatformSpecified : MonoBehaviour {
	void Start()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer &&
		   Application.platform != RuntimePlatform.Android)
		{
			this.gameObject.active = false; 
		}
	}
}
