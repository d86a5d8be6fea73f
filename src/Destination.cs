/*
 * Keeps a static instance and lights as many of its lights, in order, as the level has robots.
 */
using UnityEngine;

public class Destination : MonoBehaviour
{
	public static Destination instance;
	public GameObject[] lights;

	void Awake() {
		instance = this;
	}

	public void SetupLights() {
		for (int i = 0; i < lights.Length; i++) {
			KMTools_RobotBros.SetActive(lights[i], i < GlobalManager.curLevelRobotsNum);
		}
	}
}
