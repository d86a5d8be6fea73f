/*
 * When FireEffect runs and control is allowed, it records the horizontal facing in the shared
 * GlobalManager flag, turns on gravity and adds an upward velocity change. SwitchPosition resets
 * the shared direction state, moves this object just above flyerGO, retargets the main camera and
 * destroys flyerGO.
 */
using UnityEngine;

public class FlyRobot2 : MonoBehaviour
{
	public GameObject effectPrefab;
	public GameObject flyerGO;
	public Transform effectTransform;
	private FlyRobotController2D controller;

	
	// Use this for initialization
	void Start ()
	{
		controller = GetComponent("FlyRobotController2D") as FlyRobotController2D;
	
	}
	void FireEffect ()
	{
		if (!controller.canControl) return;
		
		// Only an x of exactly 1 or -1 changes the flag; zero or fractional values leave it as it
		// was.
		if (controller.GetMovementDirection().x == 1)
			GlobalManager.isOppositeFlying = false;
		else if (controller.GetMovementDirection().x == -1)
			GlobalManager.isOppositeFlying = true;
		
		this.GetComponent<Rigidbody>().useGravity =true;
		GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0f, 3f, 0), ForceMode.VelocityChange);
	}
	private void SwitchPosition(){
		GlobalManager.isOppositeFlying = false;
		GlobalManager.curDirection = 0;
		this.transform.position =flyerGO.transform.position + new Vector3(0,0.1f,0);
		Camera.main.SendMessage("SwitchTarget",this.gameObject);
		
		Destroy(flyerGO,0);
	}
}
