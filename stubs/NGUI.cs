// Stand-in for the NGUI plug-in: the sprite, label and camera members that the game's scripts call.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UICamera : MonoBehaviour
{
	public static Camera currentCamera
	{
		get {
			var active = FindObjectOfType<UICamera>();
			return active ? active.GetComponent<Camera>() : null;
		}
	}
}
