/*
 * Each frame plays walk or idle by whether Controller2D reports moving, unless
 * hasPlayAttackAnimation is set.
 */
using UnityEngine;

public class ControllerAnimation : MonoBehaviour
{
	[System.NonSerialized]
	public bool hasPlayAttackAnimation;

	Controller2D controller;

	void Start() {
		controller = GetComponent<Controller2D>();
	}

	void Update() {
		if (!hasPlayAttackAnimation) {
			GetComponent<Animation>().Play(controller.IsMoving() ? "walk" : "idle");
		}
	}
}
