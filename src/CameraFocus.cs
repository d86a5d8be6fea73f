/*
 * Keeps one robot at a time controllable and followed by the camera. A lazily filled list of robot
 * transforms, taken from every RobotUICtrl in the scene, is shared by start-up, the delayed reset
 * and the switch methods. Start picks a starting robot, hands it to the camera and GlobalManager,
 * turns control off on the others, and sets the camera target again one second later. SwitchTarget
 * and SwitchTargetByTab move control and focus to another robot while canSelectRobot is true.
 * GenerateRobotsAndNames clears that flag, and its coroutine sets it back after three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(CameraScrolling))]

public class CameraFocus : MonoBehaviour {
	/// <summary>
	/// Cached robot transforms, kept until ResetmRobots rebuilds them.
	/// </summary>
	private List<Transform> mRobots = new List<Transform>();
    public List<Transform> robots {
        get {
            // The list is filled only while it is empty, so robots that appear after the first
            // read are missed until ResetmRobots runs; with no RobotUICtrl present, the search
            // repeats on every read.
            if (mRobots.Count == 0) {
                foreach (RobotUICtrl ctrl in FindObjectsOfType<RobotUICtrl>()) {
                    mRobots.Add(ctrl.transform);
                }                
            }
            return mRobots;
        }
    }

    public GameObject currentRobot;
	public GameObject selectedArrow;

	public GameObject indicator;

	public static CameraFocus instance;

	/// <summary>
	/// The static instance is set in Awake, so other scripts can reach it from their Start or
	/// later.
	/// </summary>
	void Awake() {
		instance = this;
	}
	
	void Start () {
		// With no robot assigned, the first RobotUICtrl found is used; if the scene has none, this
		// line fails.
		if (currentRobot == null) {
			currentRobot = FindObjectOfType<RobotUICtrl>().gameObject;
		}
		GlobalManager.curTarget = currentRobot.transform;

		// Level bounds are set before the camera gets its first target.
		CameraScrolling.instance.SetLevelBounds();

		CameraScrolling.instance.SetTarget (currentRobot.transform);//camera track  currentRobot

		foreach (Transform t in robots) {
			if (t.gameObject != currentRobot) {
				t.SendMessage("SetControllable", false, SendMessageOptions.DontRequireReceiver);
			}
		}
        // Every other robot is disabled first, then the current one is enabled last.
        currentRobot.SendMessage("SetControllable", true, SendMessageOptions.DontRequireReceiver);

		GlobalManager.curLevelRobotsNum = robots.Count;

		Destination.instance.SetupLights();//Enable lamps of destiny

		// The camera target is set again after one second.
		Invoke ("SetOriginalTarget",1);
	}


	void SetOriginalTarget()
	{
		CameraScrolling.instance.SetTarget (currentRobot.transform);//camera track  currentRobot

	}

    void GenerateRobotsAndNames() {
        canSelectRobot = false;
        foreach (Transform t in robots) {
            t.SendMessage("SetControllable", false, SendMessageOptions.DontRequireReceiver);                  
        }
        StartCoroutine(DelaySetRobotState(currentRobot, true, 3f));
    }

    /// <summary>
    /// After the delay, the robot is enabled only when the GlobalManager target is not already
    /// controllable. A name containing "Fly" decides which controller type is checked, and
    /// canSelectRobot is set back to true either way.
    /// </summary>
    IEnumerator DelaySetRobotState(GameObject robot, bool canControl, float delayTime) {
        yield return new WaitForSeconds(delayTime);
		Transform curT = GlobalManager.curTarget;
		bool canSetCurTarget = true;
		if(curT.gameObject.name.Contains("Fly"))
		{
			FlyRobotController2D vRobot = curT.GetComponent<FlyRobotController2D>();
			if(vRobot)
			{
				// Without the component, canSetCurTarget stays true.
				canSetCurTarget = !vRobot.canControl;
			}
		}
		else 
		{
			Controller2D vRobot = curT.gameObject.GetComponent<Controller2D>();
			if(vRobot)
			{
				canSetCurTarget = !vRobot.canControl;
			}
		}
		if(robot)
        {
			if(canSetCurTarget)
	            robot.SendMessage("SetControllable", canControl, SendMessageOptions.DontRequireReceiver);
        }

        canSelectRobot = true;
    }
    
    public void SwitchTargetByTab()
    {
        // The first robot found that is not the current one is chosen, so with three or more
        // robots the choice follows FindObjectsOfType order.
        RobotUICtrl[] _robotUICtrls = FindObjectsOfType<RobotUICtrl>();
        foreach (RobotUICtrl _robotUICtrl in _robotUICtrls)
        {
            if (_robotUICtrl.gameObject != currentRobot)
            {
                SwitchTarget(_robotUICtrl.gameObject);
                break;
            }
        }
    }

	public void SetCanSelectRobt(bool b)
	{
		canSelectRobot = b;
	}

	/// <summary>
	/// Gate read by SwitchTarget, cleared by GenerateRobotsAndNames or SetCanSelectRobt(false).
	/// </summary>
	bool canSelectRobot = true;
	public void SwitchTarget(GameObject touchedTarget) {//camera track  currentRobot

		if(!canSelectRobot)
			return;

		Transform oldTarget = CameraScrolling.instance.GetTarget();

		if (touchedTarget != oldTarget) {
			
			GlobalManager.curTarget = touchedTarget.transform;
			currentRobot = touchedTarget;

            oldTarget.SendMessage("SetControllable", false, SendMessageOptions.DontRequireReceiver);
            touchedTarget.SendMessage("SetControllable", true, SendMessageOptions.DontRequireReceiver);

			CameraScrolling.instance.SetTarget(touchedTarget.transform);//Camera track target touched

			// The selection arrow is placed 3 units above the new robot.
			selectedArrow.transform.position = touchedTarget.transform.position + new Vector3 (0, 3, 0);
		}
	}
	
	public void ResetmRobots() {		
		// The cache is rebuilt from scratch, so removed robots drop out and new ones are added.
		mRobots.Clear();
		foreach (RobotUICtrl ctrl in FindObjectsOfType<RobotUICtrl>()) {
			mRobots.Add(ctrl.transform);
		}
	}
}
