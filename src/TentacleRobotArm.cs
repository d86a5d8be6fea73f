/*
 * Moves the arm joint to a given x position while keeping its own y and z.
 */
using UnityEngine;

public class TentacleRobotArm : MonoBehaviour {
	public GameObject armJoint;

	// Use this for initialization
	void Start () {
	
	}
	
	public void MoveArmJoint (Vector3 pos) {
		armJoint.transform.position = new Vector3(pos.x, armJoint.transform.position.y, armJoint.transform.position.z);
	}
}
