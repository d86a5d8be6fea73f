/*
 * Each frame, every touch is raycast from the UI camera against the "gui" layer. Hits on a
 * UIInputMove pad call the matching InputCtrl press method, which repeats every frame the touch
 * stays, and several fingers can press several pads together.
 */
using UnityEngine;

public class UIInputListener : MonoBehaviour
{	
	Vector3 touchPos = Vector3.zero;

	Ray ray;
	RaycastHit hit;
	
	string uiMaskName = "gui";
	int uiLayerMask;	
	
	InputCtrl ctrl;

	void Start () {
		uiLayerMask = 1 << LayerMask.NameToLayer (uiMaskName);	
		// Needs InputCtrl.instance to be set before this Start runs.
		ctrl = InputCtrl.instance;
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			touchPos = touch.position;
			ray = UICamera.currentCamera.ScreenPointToRay (touchPos);
			// Only colliders on the gui layer within 1000 units are hit.
			if (Physics.Raycast(ray, out hit, 1000f, uiLayerMask) && hit.collider != null) {
				UIInputMove move = hit.collider.GetComponent<UIInputMove>();
				if (move != null) {
					switch (move.inputType) {
					case InputType.Left:
						ctrl.LeftTouchPadPressed();
						break;
					case InputType.Right:
						ctrl.RightTouchPadPressed();
						break;
					case InputType.Jump:
						ctrl.JumpTouchPadPressed();
						break;
					default:
						break;
					}
				}
			}
		}
	}
}
