/*
 * Gives tests a known starting point and control of time. New reloads the Test level and resets
 * screen, time, input and GlobalManager state. Play steps fixed frames, Log captures console
 * output, and Add creates an object with one component. Test parallelization is disabled because
 * all of these touch shared static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a cleared scene, with the game's static state as a new run has it.
static class Scene
{
	public static void New()
	{
		Application.LoadLevel("Test");
		Application.platform = RuntimePlatform.LinuxPlayer;
		Screen.width = 1024;
		Screen.height = 768;
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.keys.Clear();
		GlobalManager.isPlaying = true;
		GlobalManager.curDirection = GlobalManager.canPlayerJump = 0;
		GlobalManager.isRunFromMenu = GlobalManager.isLoadAdvanceLevel = false;
		GlobalManager.curBigLevel = GlobalManager.curSmallLevel = 0;
	}

	public static void Play(float seconds)
	{
		// The frame count is the duration divided by 0.02, rounded. Play(0.52f) runs 26 frames,
		// and Play(0.01f) rounds 0.5 down to 0 and runs none.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Engine.Frame(0.02f);
	}

	public static string Log(Action action)
	{
		var before = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			// Restoring the earlier writer in finally stops a throwing action from leaving the
			// console redirected.
			Console.SetOut(before);
		}
		return log.ToString();
	}

	public static T Add<T>(string name = "Object") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
