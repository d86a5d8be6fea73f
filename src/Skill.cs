/*
 * When clicked, sends FireEffect to the object given to Init, which needs a receiver for that
 * message.
 */
using UnityEngine;

public class Skill : MonoBehaviour {

	public GameObject target;
	public UILabel lab;

	public void Init (GameObject target) {
		this.target = target;
	}

	void OnClick() {
		target.SendMessage("FireEffect");
	}
}
