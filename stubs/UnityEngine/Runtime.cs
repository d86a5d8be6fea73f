// Stand-in for the Unity engine's runtime services (UnityEngine): time, input, screen,
// application, logging, saved settings, cameras, animation, rendering and sound, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad, timeScale = 1;
	}

	public enum KeyCode { UpArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static HashSet<string> buttonsBefore = new HashSet<string>(), buttonsDown = new HashSet<string>();
		static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		internal static void NextFrame()
		{
			buttonsDown = new HashSet<string>(buttons.Except(buttonsBefore));
			keysDown = new HashSet<KeyCode>(keys.Except(keysBefore));
			buttonsBefore = new HashSet<string>(buttons);
			keysBefore = new HashSet<KeyCode>(keys);
		}

		/// <summary>
		/// An axis that was never set reads 0 here, whereas Unity throws for an axis missing from
		/// its input settings.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out var value) ? value : 0; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			Engine.Clear();
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
		}
	}

	public static class SystemInfo
	{
		public static readonly string deviceUniqueIdentifier = Guid.NewGuid().ToString("N");
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, whereas Unity's PlayerPrefs keep them
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.Live(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		/// <summary>
		/// Always builds an orthographic ray, whatever projection the camera uses.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float dx = (position.x / Screen.width * 2 - 1) * orthographicSize * Screen.width / Screen.height;
			float dy = (position.y / Screen.height * 2 - 1) * orthographicSize;
			return new Ray(transform.position + transform.rotation * new Vector3(dx, dy, 0), transform.rotation * Vector3.forward);
		}
	}

	public enum WrapMode { Default, Once }

	public class Animation : Behaviour
	{
		string playing;
		public WrapMode wrapMode;
		/// <summary>
		/// Always returns true, whereas Unity returns false when the clip is not on the component.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	public class Mesh : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource plays " + clip); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
