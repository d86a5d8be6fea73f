/*
 * Runs whole-level robot scenarios. Each test resets the scene with Scene.New, builds the level,
 * advances fixed frames with Scene.Play and then checks selection, camera, skill or claw state. A
 * robot counts as selected when GlobalManager.curTarget, the camera target and
 * Controller2D.canControl all agree. Selection changes through avatar clicks, tab switching or
 * CameraFocus.SwitchTarget. The claw tests share ClawRobot, which returns a selected claw robot
 * standing still after a short walk.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RobotTests
{
	/// <summary>
	/// The tests read this flag to tell which robot currently takes input.
	/// </summary>
	static bool Controllable(GameObject robot) { return robot.GetComponent<Controller2D>().canControl; }

	[Fact]
	public void AtLevelStartTheFirstRobotIsCurrentAndFollowedAndTheDestinationShowsALightARobot()
	{
		Scene.New();
		Level.Build();
		// One 0.02 s frame has run before anything is checked.
		Scene.Play(0.02f);
		Assert.Same(Level.robot1.transform, GlobalManager.curTarget);
		Assert.True(Controllable(Level.robot1));
		Assert.False(Controllable(Level.robot2));
		Assert.Same(Level.robot1.transform, CameraScrolling.instance.GetTarget());
		Assert.Equal(new[] { true, true, false }, Destination.instance.lights.Select(l => l.activeSelf));
	}

	[Fact]
	public void AnAvatarClickOrTabSwitchesTheRobotButNotWhileBlockedAndAnAvatarWithoutRobotGoes()
	{
		Scene.New();
		Level.Build();
		Scene.Play(0.02f);
		// The test relies on the order FindObjectsOfType returns, with index 1 being robot2's
		// avatar and index 0 robot1's, as the assertions below show.
		var avatars = Object.FindObjectsOfType<RobotAvatar>();
		avatars[1].SendMessage("OnClick");
		Assert.Same(Level.robot2.transform, GlobalManager.curTarget);
		Assert.True(Controllable(Level.robot2));
		Assert.False(Controllable(Level.robot1));
		Assert.Same(Level.robot2.transform, CameraScrolling.instance.GetTarget());
		// The arrow is expected at x -5, the same x the flyer test finds robot2 at.
		Assert.Equal(new Vector3(-5, 4, 0), CameraFocus.instance.selectedArrow.transform.position);

		// While selection is locked, neither an avatar click nor a tab switch may move the
		// selection off robot2; once it is unlocked, tab reaches robot1.
		CameraFocus.instance.SetCanSelectRobt(false);
		avatars[0].SendMessage("OnClick");
		CameraFocus.instance.SwitchTargetByTab();
		Assert.Same(Level.robot2.transform, GlobalManager.curTarget);
		CameraFocus.instance.SetCanSelectRobt(true);
		CameraFocus.instance.SwitchTargetByTab();
		Assert.Same(Level.robot1.transform, GlobalManager.curTarget);
		Assert.True(Controllable(Level.robot1));

		// The checks on avatars use Unity's Object-to-bool conversion, which is false once an
		// object is destroyed, so only robot2's avatar must have gone.
		Object.Destroy(Level.robot2);
		Scene.Play(0.04f);
		Assert.True(avatars[0]);
		Assert.False(avatars[1]);
	}

	[Fact]
	public void TheCameraFollowsItsTargetByItsAttributesInsideTheLevel()
	{
		Scene.New();
		Level.Build();
		// The assertion that the camera sits at y 3 below depends on this raised height offset.
		Level.robot1.GetComponent<CameraTargetAttributes>().heightOffset = 2;
		// Holding right for 50 frames keeps the robot moving, so the camera has a velocity-based
		// lead to check.
		Input.axes["Horizontal"] = 1;
		Scene.Play(1);
		var robot = Level.robot1.GetComponent<Controller2D>();
		var camera = Level.mainCamera.transform.position;
		// The expected camera x is the robot's x plus its x velocity times 0.15, compared to 3
		// decimal places.
		Assert.Equal(Level.robot1.transform.position.x + robot.GetVelocity().x * 0.15f, camera.x, 3);
		Assert.Equal(3, camera.y, 3);
		// Capping the look-ahead at 0.1 limits the lead, so one frame later the camera sits
		// exactly 0.1 ahead of the robot.
		Level.robot1.GetComponent<CameraTargetAttributes>().maxLookAhead = new Vector2(0.1f, 0.1f);
		Scene.Play(0.02f);
		Assert.Equal(Level.robot1.transform.position.x + 0.1f, Level.mainCamera.transform.position.x, 3);
		// With the robot placed at x 60, the camera is expected to hold at x 30 rather than follow
		// it.
		Level.robot1.transform.position = new Vector3(60, 1, 0);
		Scene.Play(0.02f);
		Assert.Equal(30, Level.mainCamera.transform.position.x, 3);
	}

	[Fact]
	public void ASkillButtonClickFiresItsRobotsEffect()
	{
		Scene.New();
		Level.Build();
		Scene.Play(0.02f);
		// Only robot2's skill button is clicked, and robot1 must not play its attack, so the
		// effect reaches only the button's target.
		Object.FindObjectsOfType<Skill>().First(s => s.target == Level.robot2).SendMessage("OnClick");
		Assert.True(Level.robot2.GetComponent<Animation>().IsPlaying("attack"));
		Assert.False(Level.robot1.GetComponent<Animation>().IsPlaying("attack"));
	}

	[Fact]
	public void TheFlyingRobotFliesUpSwitchesOntoItsCarrierAndTheHelperLiftsIt()
	{
		Scene.New();
		Level.Build();
		// An extra robot at x 5 is driven by FlyRobotController2D. Gravity is off, so only its own
		// effect moves it.
		var flyer = Level.Robot("FlyRobot", new Vector3(5, 1, 0), typeof(FlyRobotController2D));
		flyer.AddComponent<Rigidbody>().useGravity = false;
		flyer.AddComponent<FlyRobot2>().flyerGO = Level.robot2;
		Scene.Play(0.1f);
		// Firing before the flyer is selected must not lift it. After SwitchTarget, the same
		// message raises it above y 1.1 within five frames.
		flyer.SendMessage("FireEffect");
		Assert.Equal(0, flyer.GetComponent<Rigidbody>().velocity.y);
		CameraFocus.instance.SwitchTarget(flyer);
		flyer.SendMessage("FireEffect");
		Scene.Play(0.1f);
		Assert.True(flyer.transform.position.y > 1.1f);

		// SwitchPosition must put the flyer at robot2's x of -5, remove robot2 and keep the camera
		// on the flyer.
		flyer.SendMessage("SwitchPosition");
		Scene.Play(0.02f);
		Assert.Same(flyer.transform, CameraScrolling.instance.GetTarget());
		Assert.False(Level.robot2);
		Assert.Equal(-5, flyer.transform.position.x, 3);
		Scene.Play(1);
		Assert.Equal(new Vector3(-5, 1, 0), flyer.transform.position);

		var rigidbody = flyer.GetComponent<Rigidbody>();
		// A unit trigger box carrying FlyerHelper is placed around the flyer and must give it an
		// upward velocity of 0.01 within one frame.
		var helper = Level.Box("FlyerHelper", flyer.transform.position, Vector3.one);
		helper.GetComponent<BoxCollider>().isTrigger = true;
		helper.AddComponent<FlyerHelper>();
		Scene.Play(0.02f);
		Assert.Equal(0.01f, rigidbody.velocity.y, 4);
	}

	/// <summary>
	/// Builds the level with a claw robot at x 10 and makes its prefabs here. The claw collider is
	/// a trigger, and the arm gets an ArmJoint child wired in as armJoint. After 125 frames to
	/// settle, the robot is selected, walked right for two frames and left idle for five.
	/// </summary>
	static GameObject ClawRobot()
	{
		Scene.New();
		Level.Build();
		var robot = Level.Robot("ClawRobot", new Vector3(10, 1, 0));
		var tentacle = robot.AddComponent<TentacleRobot>();
		tentacle.clawPrefab = Level.Prefab("Claw", typeof(BoxCollider), typeof(Renderer), typeof(TentacleRobotClaw));
		tentacle.clawPrefab.GetComponent<BoxCollider>().isTrigger = true;
		tentacle.armPrefab = Level.Prefab("Arm", typeof(TentacleRobotArm));
		var joint = new GameObject("ArmJoint");
		joint.transform.parent = tentacle.armPrefab.transform;
		tentacle.armPrefab.GetComponent<TentacleRobotArm>().armJoint = joint;
		Scene.Play(2.5f);
		CameraFocus.instance.SwitchTarget(robot);
		Input.axes["Horizontal"] = 1;
		Scene.Play(0.04f);
		Input.axes["Horizontal"] = 0;
		Scene.Play(0.1f);
		return robot;
	}

	[Fact]
	public void TheClawRobotShootsItsClawToTheWallGrabsCarriesAndDropsABreakableAndNotInTheAirNorTooSoon()
	{
		var robot = ClawRobot();
		// The wall's near face is at 17.5, which is its centre of 18 minus half its width of 1.
		// The crate at x 14 sits in the claw's path and carries the breakable tag.
		Level.Box("Wall", new Vector3(18, 2, 0), new Vector3(1, 4, 2));
		var crate = Level.Box("Crate", new Vector3(14, 1, 0), Vector3.one);
		crate.tag = "breakableTag";
		crate.AddComponent<Rigidbody>();
		float x = robot.transform.position.x;

		// A second fire while the claw is out must not spawn another claw, and control stays off
		// while the claw is out.
		robot.SendMessage("FireEffect");
		robot.SendMessage("FireEffect");
		Assert.Single(Object.FindObjectsOfType<TentacleRobotClaw>());
		Assert.False(robot.GetComponent<Controller2D>().canControl);
		// After 65 frames the claw holds the crate as a child and sits within 0.11 to the right of
		// the arm joint.
		Scene.Play(1.3f);
		var claw = Object.FindObjectOfType<TentacleRobotClaw>();
		Assert.Same(claw.transform, crate.transform.parent);
		Assert.InRange(claw.transform.position.x - Object.FindObjectOfType<TentacleRobotArm>().armJoint.transform.position.x, 0, 0.11f);
		Scene.Play(0.7f);
		// After 35 more frames the claw has stopped at the wall's near face.
		Assert.Equal(17.5f, claw.transform.position.x, 2);
		// After 77 frames the claw is back within 0.3 right of the robot's starting x, still
		// holding the crate. Five frames later the claw is gone and the crate is released with
		// gravity on.
		Scene.Play(1.54f);
		Assert.InRange(claw.transform.position.x - x, 0, 0.3f);
		Assert.Same(claw.transform, crate.transform.parent);
		Scene.Play(0.1f);
		Assert.False(claw);
		Assert.Null(crate.transform.parent);
		Assert.True(crate.GetComponent<Rigidbody>().useGravity);
		// The unit crate settles with its centre at 0.5, which is half its height.
		Scene.Play(0.5f);
		Assert.Equal(0.5f, crate.transform.position.y, 3);
		Assert.True(robot.GetComponent<Controller2D>().canControl);

		// Jump is never removed from the buttons, so after five frames the robot is in the air,
		// and firing then must not spawn a claw.
		Input.buttons.Add("Jump");
		Scene.Play(0.1f);
		robot.SendMessage("FireEffect");
		Assert.Empty(Object.FindObjectsOfType<TentacleRobotClaw>());
	}

	[Fact]
	public void TheClawReachesAtMostTwelve()
	{
		// After 146 frames the claw rests 12 right of the robot's start. A second fire does not
		// bring it back early: 130 frames later the claw still exists and control is still off.
		var robot = ClawRobot();
		float x = robot.transform.position.x;
		robot.SendMessage("FireEffect");
		Scene.Play(2.92f);
		Assert.Equal(x + 12, Object.FindObjectOfType<TentacleRobotClaw>().transform.position.x, 2);
		robot.SendMessage("FireEffect");
		Scene.Play(2.6f);
		Assert.True(Object.FindObjectOfType<TentacleRobotClaw>());
		Assert.False(robot.GetComponent<Controller2D>().canControl);
	}
}
