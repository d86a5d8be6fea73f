/*
 * Sets a GameObject's active state; a null object throws NullReferenceException.
 */
using UnityEngine;

public class KMTools_RobotBros
{
	public static void SetActive(GameObject go, bool state) {
		go.SetActive(state);
	}
}
