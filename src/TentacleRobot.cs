/*
 * Shoots a claw and an arm from the robot toward its facing direction, grabs a breakable object
 * the claw touches, and pulls it back. FireEffect runs only when the robot is grounded and at most
 * once every 2.5 seconds. It freezes control, raycasts to size the reach, spawns the claw and arm,
 * and tweens the claw out and back. The claw calls CatchObj, which parents the object to it.
 * ResetFroze, invoked after the round trip, restores control and calls ReleaseObj, which unparents
 * the object and destroys the claw and arm.
 */
using UnityEngine;

public class TentacleRobot : MonoBehaviour {
	public GameObject clawPrefab;
	public GameObject armPrefab;

	GameObject claw;
	GameObject arm;

	float clawDistance = 5;
	float clawDistanceMax = 12;

	float attackInterval = 2.5f;
	float freezeTime = 3f;

	float lastAttackTime;

    [System.NonSerialized]
	public GameObject catchedObj;
    [System.NonSerialized]
	public Vector3 catchedObjScale;
	bool isCatchedObj;

	Controller2D controller;
	ControllerAnimation animationCtrl;

	public AudioClip audioEmit;
	public AudioClip audioReturn;



	// Use this for initialization
	void Start () {
		controller = GetComponent ("Controller2D") as Controller2D;
		animationCtrl	= GetComponent<ControllerAnimation>();
	}

	void FireEffect () {
		if(!controller.IsGrounded()) return;
		if(Time.time < lastAttackTime + attackInterval) return;
		lastAttackTime = Time.time;


		GetComponent<Animation>().wrapMode=WrapMode.Once;
		GetComponent<Animation>().Play("attack");
		SoundController.instance.PlaySpecialSound (audioEmit);
		controller.SetControllable(false);

		Vector3 v3Pos = transform.position;
		RaycastHit hit;
		Vector3 posRayTo = new Vector3 (v3Pos.x, v3Pos.y + 0.6f, v3Pos.z);
		// Covers every layer except robot, so the ray passes through robots.
		LayerMask myLayer = ~(1 << LayerMask.NameToLayer ("robot"));
		if (Physics.Raycast (posRayTo, controller.movement.direction, out hit, 100f,myLayer)) {
			Debug.Log(">>>>>>   Hit at: " + hit.point + "Hit Object: " + hit.collider.name);
			clawDistance = hit.distance;
			// Without a hit, the previous clawDistance is kept, and any hit farther than 12 is
			// clamped to 12.
			if(clawDistance>clawDistanceMax) {
				clawDistance = clawDistanceMax;
			}
		}
		float tarX = v3Pos.x + controller.movement.direction.x * clawDistance;


		// Clears a claw and arm left from an earlier shot, dropping anything they still hold.
		if(claw || arm) {
			ReleaseObj();
		}


		claw = (GameObject)GameObject.Instantiate(clawPrefab, v3Pos, Quaternion.identity);
		arm = (GameObject)GameObject.Instantiate(armPrefab, v3Pos, Quaternion.identity);

		claw.GetComponent<TentacleRobotClaw>().tentacleRobot = GetComponent<TentacleRobot>();

		int scale = (controller.movement.direction.x>0)?1:-1;
		claw.transform.localScale = new Vector3(scale,1,1);

		// The claw moves at 5 units per second: a 10-unit reach takes 2 s out, and the return
		// starts at 0.6 + 2 s.
		float time = clawDistance / 5f;
		iTween.MoveTo(claw, iTween.Hash ("delay", 0.5f, "x", tarX, "time", time, "looptype", iTween.LoopType.none));
		iTween.MoveTo(claw, iTween.Hash ("delay", 0.6f + time, "x", transform.position.x, "time", time, "looptype", iTween.LoopType.none));


		animationCtrl.hasPlayAttackAnimation = true;
		// Frozen until the return tween ends: 0.6 + 2 × time, for example 4.6 s for a 10-unit
		// reach.
		freezeTime = 0.6f + time + time;
		// Drops any pending ResetFroze or PlayAudioReturn from the previous shot before new ones
		// are scheduled.
		CancelInvoke();
		Invoke("ResetFroze",freezeTime);


		Invoke ("PlayAudioReturn", 0.5f + time);
	}

	void PlayAudioReturn(){
		SoundController.instance.PlaySpecialSound (audioReturn);
	}
	void ResetFroze(){
		animationCtrl.hasPlayAttackAnimation = false;
		// Control is handed back only if this robot is still the current target.
		if(GlobalManager.curTarget && GlobalManager.curTarget.name==gameObject.name){
			controller.SetControllable(true);
		}
		ReleaseObj ();
	}

	void Update(){
		if(arm!=null) {
			// Each frame, keeps the arm joint level with the claw's x position.
			arm.SendMessage("MoveArmJoint", claw.transform.position);
		}
	}



	public void CatchObj(GameObject obj) {
		Debug.Log("---------+++++  hit: " + obj.name);
		if(obj == gameObject)
			return;

		isCatchedObj = true;
		catchedObj = obj;
		catchedObjScale = obj.transform.localScale;
		obj.transform.parent = claw.transform;
		// Puts back the local scale saved before parenting, since parenting to the claw can change
		// it.
		obj.transform.localScale = catchedObjScale;
		if(obj.GetComponent<Rigidbody>()) {
			obj.GetComponent<Rigidbody>().useGravity = false;
		}
    }

	public void ReleaseObj() {
		if(isCatchedObj) {
			catchedObj.transform.parent = null;
			if(catchedObj.GetComponent<Rigidbody>()) {
				catchedObj.GetComponent<Rigidbody>().useGravity = true;
			}
			catchedObj.transform.localScale = catchedObjScale;
			isCatchedObj = false;
		}
		// DestroyImmediate removes both at once, so FireEffect can spawn a fresh pair in the same
		// call.
		DestroyImmediate(claw);
		DestroyImmediate(arm);
	}
}
