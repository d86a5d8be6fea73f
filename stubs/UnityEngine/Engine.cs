// Stand-in for the Unity engine's host (UnityEngine): the small part that plays frames, keeps
// the scene, clones prefabs and destroys objects, as the engine would for the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public Object target;
			public string method;
			public IEnumerator routine;
			public float at;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> destroys = new List<Pending>(), invokes = new List<Pending>(), routines = new List<Pending>();
		static int frameCount;

		public static void Frame(float seconds)
		{
			foreach (var p in Due(destroys)) DestroyNow(p.target);
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			frameCount++;
			Input.NextFrame();
			foreach (var b in Scripts().Where(b => !b.started)) {
				b.started = true;
				if (b.Run("Start", null) is IEnumerator routine) b.StartCoroutine(routine);
			}
			// FixedUpdate runs once per Frame with that frame's deltaTime, whereas Unity runs it
			// at a fixed timestep, zero or more times a frame.
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (var p in Due(invokes))
				if (((Component)p.target).gameObject.activeInHierarchy) ((MonoBehaviour)p.target).Run(p.method, null);
			foreach (var p in Due(routines)) Step(p);
			Each("LateUpdate");
			foreach (var p in Due(destroys)) DestroyNow(p.target);
		}

		static List<MonoBehaviour> Scripts()
		{
			return Live(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		static void Each(string method)
		{
			foreach (var b in Scripts())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) b.Run(method, null);
		}

		static List<Pending> Due(List<Pending> list)
		{
			var due = list.Where(p => p.at <= Time.time && p.frame < frameCount).ToList();
			list.RemoveAll(due.Contains);
			return due.Where(p => p.target != null).ToList();
		}

		internal static void Step(Pending p)
		{
			if (!((Component)p.target).gameObject.activeInHierarchy || !p.routine.MoveNext()) return;
			// Any yield other than WaitForSeconds waits one frame, whereas Unity treats a yielded
			// IEnumerator as a nested coroutine and waits for it to finish.
			p.at = Time.time + (p.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			p.frame = frameCount;
			routines.Add(p);
		}

		internal static IEnumerable<Component> Live(Type type)
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		internal static void Clear()
		{
			foreach (var o in objects.ToList()) DestroyNow(o);
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in go.components.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
				go.transform.SetParent(null);
				go.transform.destroyed = true;
				objects.Remove(go);
			} else if (obj is Component c) {
				// Destroying a Transform is silently ignored here, whereas Unity refuses it with
				// an error.
				if (c is Transform) return;
				if (c is MonoBehaviour b && b.awoken) {
					if (b.enabled && c.gameObject.activeInHierarchy) b.Run("OnDisable", null);
					b.Run("OnDestroy", null);
				}
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		internal static void Fields(Component c, Func<FieldInfo, object, object> change)
		{
			for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(c, change(f, f.GetValue(c)));
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			// A clone is always active here, even when the prefab is inactive, whereas Unity's
			// Instantiate keeps the original's active state.
			copy.isActive = true;
			if (position.HasValue) copy.transform.localPosition = position.Value;
			if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			var scripts = copy.GetComponentsInChildren<MonoBehaviour>(true);
			foreach (var c in scripts)
				Fields(c, (f, v) => v is Object o && map.TryGetValue(o, out var mapped) ? mapped
					: v != null && f.FieldType.IsSerializable && !f.FieldType.IsValueType && !(v is Object) && !(v is IEnumerable) ? memberwiseClone.Invoke(v, null) : v);
			foreach (var c in scripts)
				if (c.gameObject.activeInHierarchy) c.Wake();
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, isActive = source.isActive };
			copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var c in source.components.Where(c => !(c is Transform))) {
				// MemberwiseClone copies every field, private and NonSerialized ones included,
				// whereas Unity's Instantiate copies only serialized fields.
				var k = (Component)memberwiseClone.Invoke(c, null);
				k.gameObject = copy;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (var child in source.transform.children.ToList()) Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}
}
