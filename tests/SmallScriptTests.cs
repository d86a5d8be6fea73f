/*
 * Checks small standalone scripts one at a time: camera sizing by screen shape, platform-only
 * hiding, ice block growth, robot material setting, and the output and rotation of the Test and T2
 * scripts. Each test starts from Scene.New, adds one or two components, then plays a frame or
 * sends a message and asserts on the result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallScriptTests
{
	/// <summary>
	/// Sets the screen size first and lets setUp adjust the new object before SetActive(true), so
	/// its settings are in place when the object is switched on.
	/// </summary>
	static GameObject Awoken(int width, int height, System.Action<GameObject> setUp, params System.Type[] components)
	{
		Scene.New();
		Screen.width = width;
		Screen.height = height;
		var go = Level.Prefab("Object", components);
		setUp(go);
		go.SetActive(true);
		return go;
	}

	[Fact]
	public void TheCamerasAreSizedByTheScreensShape()
	{
		// With enable set, a 1920x1080 screen gives size 3.75. Without it, the camera stays at 5.
		var camera = Awoken(1920, 1080, go => go.GetComponent<CameraRatioAjust>().enable = true, typeof(Camera), typeof(CameraRatioAjust));
		Assert.Equal(3.75f, camera.GetComponent<Camera>().orthographicSize, 4);
		camera = Awoken(1920, 1080, go => { }, typeof(Camera), typeof(CameraRatioAjust));
		Assert.Equal(5, camera.GetComponent<Camera>().orthographicSize);
		// GUICameraResize gives half the screen height: 640 gives 320 and 768 gives 384.
		camera = Awoken(960, 640, go => { }, typeof(Camera), typeof(GUICameraResize));
		Assert.Equal(320, camera.GetComponent<Camera>().orthographicSize);
		camera = Awoken(1024, 768, go => { }, typeof(Camera), typeof(GUICameraResize));
		Assert.Equal(384, camera.GetComponent<Camera>().orthographicSize);
	}

	[Fact]
	public void PlatformOnlyObjectsHideOnTheOtherKindOfPlatform()
	{
		foreach (var platform in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer, RuntimePlatform.LinuxPlayer }) {
			Scene.New();
			Application.platform = platform;
			var desktop = Scene.Add<ForPCAndMac>().gameObject;
			var phone = Scene.Add<PlatformSpecified>().gameObject;
			Scene.Play(0.02f);
			// Only LinuxPlayer counts as desktop here. Android and iPhone count as phone, and each
			// object stays active only on its own kind of platform.
			bool isPhone = platform != RuntimePlatform.LinuxPlayer;
			Assert.Equal(!isPhone, desktop.activeSelf);
			Assert.Equal(isPhone, phone.activeSelf);
		}
	}

	[Fact]
	public void TheIceBlockGrowsOverASecondAndTakesItsScaleFromEffectUpdates()
	{
		Scene.New();
		var ice = Scene.Add<IceBlockEffect>().gameObject;
		// Growth is sampled after 26 frames and again after 51, which is past the one-second
		// growth, so the second check sees the full scale.
		Scene.Play(0.52f);
		Assert.Equal(new Vector3(2, 1, 3.5f), ice.transform.localScale);
		Scene.Play(0.5f);
		Assert.Equal(new Vector3(3, 1, 6), ice.transform.localScale);
		// An OnEffectUpdate message sets the scale directly, replacing the grown one.
		ice.SendMessage("OnEffectUpdate", 2f);
		Assert.Equal(new Vector3(2, 1, 0.2f), ice.transform.localScale);
	}

	[Fact]
	public void SetMaterialSetsTheRobotsRendererMaterial()
	{
		Scene.New();
		var robot = Scene.Add<RobotMaterialManager>().gameObject;
		robot.AddComponent<Renderer>();
		var material = new Material();
		robot.SendMessage("SetMaterial", material);
		Assert.Same(material, robot.GetComponent<Renderer>().material);
	}

	[Fact]
	public void TestAndT2CallEachClassesFooAndTestTurnsItsObject()
	{
		Scene.New();
		var test = Scene.Add<Test>();
		Scene.Add<T2>();
		// Output from one frame is split into trimmed lines, and each class name must appear
		// exactly twice.
		var log = Scene.Log(() => Scene.Play(0.02f)).Split('\n').Select(l => l.Trim()).ToArray();
		Assert.Equal(2, log.Count(l => l == "Class1"));
		Assert.Equal(2, log.Count(l => l == "Class2"));
		// Forward turned to +x is a 90 degree yaw, checked both as a vector and as an euler angle.
		Assert.Equal(new Vector3(1, 0, 0), test.transform.rotation * Vector3.forward);
		Assert.Equal(90, test.transform.rotation.eulerAngles.y, 3);
	}
}
