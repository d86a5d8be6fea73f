/*
 * Builds the level's objects in code and keeps handles on those the main loop reads. Build must
 * run first, since it fills the static fields and TouchOn measures a pad against guiCamera. Each
 * robot gets its own spawn marker and two inactive prefabs that RobotUICtrl clones in Start. Pads
 * sit on the gui layer, which CameraScrolling.SetLevelBounds leaves out when it sizes the camera's
 * range.
 */
using System;
using UnityEngine;

// What the level's scene would hold: floor and walls, the main camera, the destination, two
// robots with their avatar and skill prefabs, the GUI camera with its touch pads, and the controls.
public static class Level
{
	public static GameObject robot1, robot2, mainCamera, guiCamera, leftPad, rightPad, jumpPad, controls;

	public static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		var box = new GameObject(name);
		box.transform.position = position;
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	/// <summary>
	/// The object is deactivated before any component is added, so the added scripts get no Awake
	/// and are skipped by the frame's updates and by FindObjectsOfType while it stays inactive.
	/// </summary>
	public static GameObject Prefab(string name, params Type[] components)
	{
		var prefab = new GameObject(name);
		prefab.SetActive(false);
		foreach (var type in components) prefab.AddComponent(type);
		return prefab;
	}

	/// <summary>
	/// With no controller type, a plain Controller2D and an Effect are added. A given type is added
	/// instead and Effect is left out, and that type must derive from Controller2D or the cast
	/// below throws InvalidCastException.
	/// </summary>
	public static GameObject Robot(string name, Vector3 position, Type controller = null)
	{
		var robot = new GameObject(name) { tag = "Player", layer = LayerMask.NameToLayer("robot") };
		robot.transform.position = position;
		// A separate root object, so it stays at the start position while the robot moves.
		var spawn = new GameObject(name + "Spawn");
		spawn.transform.position = position;
		((Controller2D)robot.AddComponent(controller ?? typeof(Controller2D))).spawnPoint = spawn.transform;
		robot.AddComponent<Animation>();
		robot.AddComponent<ControllerAnimation>();
		robot.AddComponent<CameraTargetAttributes>();
		if (controller == null) robot.AddComponent<Effect>();
		var ui = robot.AddComponent<RobotUICtrl>();
		ui.avatarPrefab = Prefab("Avatar", typeof(RobotAvatar));
		ui.skillPrefab = Prefab("Skill", typeof(Skill));
		return robot;
	}

	static GameObject Pad(string name, InputType type, Vector3 position)
	{
		var pad = Box(name, position, new Vector3(100, 100, 1));
		pad.layer = LayerMask.NameToLayer("gui");
		pad.AddComponent<UIInputMove>().inputType = type;
		pad.AddComponent<TouchPad>();
		return pad;
	}

	public static void Build()
	{
		Box("Floor", new Vector3(10, -0.5f, 0), new Vector3(40, 1, 2));
		Box("WallLeft", new Vector3(-10, 5, 0), new Vector3(1, 10, 2));
		Box("WallRight", new Vector3(30, 5, 0), new Vector3(1, 10, 2));

		controls = new GameObject("Controls");
		controls.AddComponent<InputCtrl>();
		controls.AddComponent<UIInputListener>();
		controls.AddComponent<GUICtrl>().losePanel = new GameObject("LosePanel");
		controls.GetComponent<GUICtrl>().losePanel.SetActive(false);
		// RequireComponent on SoundController makes this add an AudioSource first; the one clip
		// sits at index 0, the value of InGameSound.Portal.
		controls.AddComponent<SoundController>().clips = new[] { new AudioClip { name = "portal" } };

		// SetupLights turns on the first curLevelRobotsNum of these three, so with 2 robots Light1
		// and Light2 are on and Light3 is off.
		new GameObject("Destination").AddComponent<Destination>().lights = new[] { new GameObject("Light1"), new GameObject("Light2"), new GameObject("Light3") };

		robot1 = Robot("Robot1", new Vector3(0, 1, 0));
		robot2 = Robot("Robot2", new Vector3(-5, 1, 0));

		guiCamera = new GameObject("GUICamera");
		guiCamera.transform.position = new Vector3(1000, 0, -10);
		guiCamera.AddComponent<Camera>();
		guiCamera.AddComponent<GUICameraResize>();
		guiCamera.AddComponent<UICamera>();
		leftPad = Pad("LeftTouchPad", InputType.Left, new Vector3(600, -280, 0));
		rightPad = Pad("RightTouchPad", InputType.Right, new Vector3(750, -280, 0));
		jumpPad = Pad("JumpTouchPad", InputType.Jump, new Vector3(1400, -280, 0));

		mainCamera = new GameObject("MainCamera") { tag = "MainCamera" };
		mainCamera.transform.position = new Vector3(0, 1, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraFocus>().selectedArrow = new GameObject("SelectedArrow");
	}

	// With a 384-high orthographic GUI camera on a 1024 by 768 screen, a world unit is a pixel.
	public static Touch[] TouchOn(GameObject pad)
	{
		// For example, rightPad at (750, -280) less the camera at (1000, 0) gives (-250, -280); on
		// a 1024 by 768 screen that is a touch at (262, 104).
		var offset = pad.transform.position - guiCamera.transform.position;
		return new[] { new Touch { position = new Vector2(offset.x + Screen.width / 2, offset.y + Screen.height / 2) } };
	}
}
