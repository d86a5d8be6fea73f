/*
 * Avatar button that makes its robot the controlled, camera-followed one when clicked, and
 * destroys itself once that robot is gone.
 */
using UnityEngine;

public class RobotAvatar : MonoBehaviour {
	
	private GameObject target;
	private bool isInit = false;
	
	public void Init(GameObject target) {
        this.target = target;		
		isInit = true;
	}
	
	private void OnClick() {
        CameraFocus.instance.SwitchTarget(target);
	}
	
	void Update() {
		// isInit stops the avatar from destroying itself before Init has given it a target.
		if (isInit && target == null) {
			Destroy(gameObject);		
		}		
	}
}
