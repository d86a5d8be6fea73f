using UnityEngine;

/// <summary>
/// For PC and mac.
/// </summary>
public class ForPCAndMac : MonoBehaviour {
	void Start()
	{
		// Hidden on iPhone and Android; every other platform keeps it active.
		if(Application.platform == RuntimePlatform.IPhonePlayer ||
		   Application.platform == RuntimePlatform.Android)
		{
			this.gameObject.active = false; 
		}
	}
}
