/*
 * Pad presses only set shared values: left and right put -1 or 1 into GlobalManager.curDirection,
 * and jump puts 1 into canPlayerJump. Nothing here clears them.
 */
using UnityEngine;

public enum InputType { Left, Right, Jump }

public class InputCtrl : MonoBehaviour
{
	public static InputCtrl instance;

	void Awake() {
		instance = this;
	}

	public void LeftTouchPadPressed() {
		GlobalManager.curDirection = -1;
	}

	public void RightTouchPadPressed() {
		GlobalManager.curDirection = 1;
	}

	public void JumpTouchPadPressed() {
		GlobalManager.canPlayerJump = 1;
	}
}
