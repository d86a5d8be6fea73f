/*
 * Keeps a static instance. ShowLosePanel shows the lose panel and sets isPlaying to false, and
 * CreateTip parents a clone of a prefab under this object.
 */
using UnityEngine;

public class GUICtrl : MonoBehaviour
{
	public static GUICtrl instance;
	public GameObject losePanel;

	void Awake() {
		instance = this;
	}

	public void ShowLosePanel() {
		KMTools_RobotBros.SetActive(losePanel, true);
		GlobalManager.isPlaying = false;
	}

	public void CreateTip(GameObject prefab) {
		GameObject tip = (GameObject)Instantiate(prefab);
		tip.transform.parent = transform;
	}
}
