// Stand-in for the iTween plug-in: the tweens that the game's scripts start, played frame by
// frame on game time by a script added to the tweened object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }
	public enum EaseType { linear }

	bool isScale, isBy;
	Hashtable args;
	Vector3 from, to;
	float elapsed;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Launch(target, true, false, Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time));
	}

	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, true, true, args); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, false, false, args); }

	static void Launch(GameObject target, bool isScale, bool isBy, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.isScale = isScale;
		tween.isBy = isBy;
		tween.args = args;
	}

	float Get(string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Get("delay", 0), time = Get("time", 1);
		if (elapsed < delay) return;
		if (!running) {
			running = true;
			from = isScale ? transform.localScale : transform.position;
			to = isBy ? Vector3.Scale(from, new Vector3(Get("x", 1), Get("y", 1), Get("z", 1)))
				: new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
		}
		float t = (elapsed - delay) / time;
		bool pingPong = args.Contains("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
		if (pingPong) t = 1 - Math.Abs(t % 2 - 1);
		else if (t >= 1) {
			t = 1;
			Destroy(this);
		}
		// Always interpolates linearly, whatever easetype is passed, whereas iTween defaults to
		// easeOutExpo.
		var value = from + (to - from) * t;
		if (isScale) transform.localScale = value;
		else transform.position = value;
	}
}
