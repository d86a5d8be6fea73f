/*
 * Hides the claw's renderers for its first half second, the same 0.5 s as the delay on the outward
 * tween, then shows them. On trigger contact it ignores its own robot and Player-tagged objects.
 * It passes an object tagged breakableTag, or one whose parent has that tag, to
 * TentacleRobot.CatchObj.
 */
using UnityEngine;
using System.Collections;

public class TentacleRobotClaw : MonoBehaviour {
    [System.NonSerialized]
	public TentacleRobot tentacleRobot;
	Vector3 startPos;
	Vector3 curPos;

	Mesh mesh;
	Vector3[] vertices; 
	Vector3[] normals;

	float armLength = 1f;




	// Use this for initialization
	IEnumerator Start () {
		startPos = transform.position;
		curPos = transform.position;
		ShowHideObjects (gameObject, false);
		
		yield return new WaitForSeconds(0.5f);
		WaitAndShowClaw();
	}

	void WaitAndShowClaw(){
		ShowHideObjects (gameObject, true);
	}

	void OnTriggerEnter(Collider other) {
		GameObject obj = other.gameObject;
		// tentacleRobot is set by TentacleRobot.FireEffect right after spawning, before any
		// contact can happen.
		if(obj == tentacleRobot.gameObject)
			return;
		Debug.Log ("--------- hit: " + obj.gameObject + "    tag: " + obj.tag);
		if (obj.CompareTag("Player"))
			return;

		Transform parent = obj.transform.parent;
		if (obj.CompareTag("breakableTag") || (parent && parent.CompareTag("breakableTag"))) {
			// The object itself is caught if it has a Rigidbody; otherwise its parent is caught if
			// the parent has one, else nothing is caught.
			if(!obj.GetComponent<Rigidbody>()) {
				if(parent && parent.GetComponent<Rigidbody>()) {
					obj = parent.gameObject;
				}else {
					return;
				}
			}
			tentacleRobot.CatchObj(obj);
		}
	}

	// Update is called once per frame
	void Update () {
		curPos = transform.position;
	}


	void ShowHideObjects (GameObject obj, bool isShowHide) {
		// Covers renderers on the object itself and on all its children.
		Renderer[] renders = obj.GetComponentsInChildren<Renderer>();
		foreach(Renderer render in renders) {
			render.enabled = isShowHide;
		}
	}
}
