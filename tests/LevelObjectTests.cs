/*
 * Drives level objects through short simulated runs and checks what they do: a pair of portals
 * that moves a robot from one trigger box to the other with a sound and a rest for the exit, the
 * shield's hit limit before the lose panel, the timed tip labels that pause time, and the sound
 * toggle. Each test starts from Scene.New and Level.Build before adding the objects it needs.
 * Results are read from transforms, GlobalManager fields, the GUICtrl panel and the console output
 * captured by Scene.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelObjectTests
{
	/// <summary>
	/// Builds a unit trigger box at height 1 and the given x, carrying PortalSwitchPosition.
	/// </summary>
	static GameObject Portal(string name, float x)
	{
		var portal = Level.Box(name, new Vector3(x, 1, 0), Vector3.one);
		portal.GetComponent<BoxCollider>().isTrigger = true;
		portal.AddComponent<PortalSwitchPosition>();
		return portal;
	}

	[Fact]
	public void ARobotEnteringAPortalComesOutAtTheOtherWhichRestsWhileTheyGrowAndSpin()
	{
		Scene.New();
		Level.Build();
		Scene.Add<Portal>();
		var entry = Portal("Portal1", 2);
		var exit = Portal("Portal2", 15);
		Scene.Play(0.5f);
		Assert.NotEqual(Vector3.one, entry.transform.localScale);
		Input.axes["Horizontal"] = 1;
		var log = Scene.Log(() => Scene.Play(0.5f));
		Assert.Contains("AudioSource plays portal", log);
		// Walking right from x 0 for 0.5 s reaches the entry at x 2, and the robot has to come out
		// past the exit at x 15.
		Assert.True(Level.robot1.transform.position.x > 15);
		var resting = exit.transform.rotation;
		Input.axes["Horizontal"] = -1;
		Scene.Play(0.5f);
		// For 0.5 s after a pass, the exit keeps its rotation and the robot walking back does not
		// re-enter it. After 1.5 s more it turns again.
		Assert.Equal(resting, exit.transform.rotation);
		Assert.True(Level.robot1.transform.position.x < 14);
		Scene.Play(1.5f);
		Assert.NotEqual(resting, exit.transform.rotation);
	}

	[Fact]
	public void WithOnePortalTheRobotStaysPut()
	{
		Scene.New();
		Level.Build();
		Scene.Add<Portal>();
		Portal("Portal1", 0);
		Assert.DoesNotContain("AudioSource", Scene.Log(() => Scene.Play(0.1f)));
		// A lone portal under the robot at x 0 sends it nowhere: no sound plays and x is unchanged
		// to three places.
		Assert.Equal(0, Level.robot1.transform.position.x, 3);
	}

	[Fact]
	public void TheShieldTakesThreeHitsAndTheNextLosesTheLevel()
	{
		Scene.New();
		Level.Build();
		var power = Level.robot1.AddComponent<ShieldPower>();
		var shield = new GameObject("Shield");
		Scene.Play(0.02f);
		power.ResetShieldPower(shield);
		Assert.Equal(3, power.GetShieldPower());
		for (int i = 0; i < 3; i++) power.SendMessage("DamageShield", 1);
		// Passing a null shield object still restores the power to 3.
		power.ResetShieldPower(null);
		Assert.Equal(3, power.GetShieldPower());
		for (int i = 0; i < 3; i++) power.SendMessage("DamageShield", 1);
		Scene.Play(0.7f);
		Assert.False(power.IsAttactedShield());
		Assert.False(GUICtrl.instance.losePanel.activeSelf);
		power.SendMessage("DamageShield", 1);
		Assert.True(GUICtrl.instance.losePanel.activeSelf);
		Assert.False(GlobalManager.isPlaying);
	}

	/// <summary>
	/// Fills each public field whose name starts with prefab with a UILabel prefab named after that
	/// field, so a shown tip is named as its field plus (Clone).
	/// </summary>
	static TipsController Tips(int big, int small, bool advanced)
	{
		Scene.New();
		Level.Build();
		GlobalManager.isRunFromMenu = true;
		GlobalManager.curBigLevel = big;
		GlobalManager.curSmallLevel = small;
		GlobalManager.isLoadAdvanceLevel = advanced;
		var tips = Scene.Add<TipsController>();
		foreach (var field in typeof(TipsController).GetFields().Where(f => f.Name.StartsWith("prefab")))
			field.SetValue(tips, Level.Prefab(field.Name, typeof(UILabel)));
		return tips;
	}

	static string[] Shown()
	{
		return Object.FindObjectsOfType<UILabel>().Where(l => l.transform.parent == GUICtrl.instance.transform).Select(l => l.name).ToArray();
	}

	[Fact]
	public void ALevelEnteredFromTheMenuShowsItsTipsAndPausesTime()
	{
		Tips(0, 0, false);
		Scene.Play(2.1f);
		Assert.Equal(new[] { "prefabTips_1_1_PC(Clone)" }, Shown());
		Assert.Equal(1, Time.timeScale);
		Scene.Play(2);
		Assert.Equal(new[] { "prefabTips_1_1_PC(Clone)", "prefabTips_1_1(Clone)" }, Shown());
		Assert.Equal(0, Time.timeScale);
		var camera = Level.mainCamera.transform.position;
		Scene.Play(0.5f);
		Assert.False(float.IsNaN(camera.x));
		Assert.Equal(camera, Level.mainCamera.transform.position);

		Tips(4, 0, false);
		Scene.Play(4.1f);
		Time.timeScale = 1;
		Scene.Play(2);
		Time.timeScale = 1;
		Scene.Play(1);
		// Big level 4 gives tip names for level 5, because the names count from 1. Time.timeScale
		// is set back to 1 between plays because a tip pauses time.
		Assert.Equal(new[] { "prefabTips_5_1(Clone)", "prefabTips5_1_Electic(Clone)", "prefabTips5_1_Emitters(Clone)" }, Shown());

		Tips(0, 0, true);
		Application.platform = RuntimePlatform.Android;
		Scene.Play(4.1f);
		Assert.Equal(new[] { "prefabTipsAdv1_1_Badge(Clone)" }, Shown());
	}

	[Fact]
	public void NoTipShowsWhenTheLevelWasNotEnteredFromTheMenu()
	{
		Tips(1, 0, false);
		GlobalManager.isRunFromMenu = false;
		Scene.Play(5);
		Assert.Empty(Shown());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NoSoundPlaysWhileSoundIsToggledOff()
	{
		Scene.New();
		Level.Build();
		PlayerPrefs.SetInt(SoundManager.SOUND_EFFECT_TOGGLE, 1);
		SoundManager.ToggleSound();
		Assert.False(SoundManager.IsSoundOn());
		Assert.Empty(Scene.Log(() => SoundController.instance.PlaySound((int)SoundController.InGameSound.Portal)));
		SoundManager.ToggleSound();
		Assert.Contains("plays portal", Scene.Log(() => SoundController.instance.PlaySound(0)));
	}
}
