// Stand-in for the Unity engine: the host-only calls (a frame, a clear scene, an asset, an
// Inspector field) and the life cycle behind them: Awake, Start, Update, coroutines and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public float at; }

		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static int frameCount;

		// Runs one frame of the given length: Start where due, Update, coroutines and Invokes, then
		// the Destroys that are due.
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			foreach (MonoBehaviour b in live())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					call(b, "Start");
				}
			foreach (MonoBehaviour b in live())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					call(b, "Update");
			foreach (Routine r in routines.ToList())
				if (!r.owner)
					routines.Remove(r);
				else if (r.frame < frameCount && Time.time >= r.at - 0.0001f)
					step(r);
			foreach (KeyValuePair<Object, float> d in destroys.ToList())
				if (d.Value <= Time.time + 0.0001f)
				{
					destroys.Remove(d);
					destroy(d.Key);
				}
		}

		public static void Clear()
		{
			foreach (GameObject g in GameObject.scene.ToList())
				destroy(g);
			GameObject.scene.Clear();
			routines.Clear();
			destroys.Clear();
			Resources.assets.Clear();
			Time.time = 0f;
			frameCount = 0;
		}

		// Puts an asset under a Resources path; a GameObject leaves the scene for it, as a prefab.
		public static void PutResource(string path, Object asset)
		{
			Resources.assets[path] = asset;
			if (asset is GameObject)
				unlist((GameObject)asset);
		}

		static void unlist(GameObject go)
		{
			GameObject.scene.Remove(go);
			foreach (Transform child in go.transform.children)
				unlist(child.gameObject);
		}

		// Sets a serialized field, private ones too, as the Inspector does.
		public static void SetField(Object target, string field, object value)
		{
			fields(target.GetType()).First(f => f.Name == field).SetValue(target, value);
		}

		internal static IEnumerable<FieldInfo> fields(Type type)
		{
			for (; type != null && type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(all))
					yield return f;
		}

		internal static MethodInfo method(Type type, string name, int parameters)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(all).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null)
					return m;
			}
			return null;
		}

		static List<MonoBehaviour> live()
		{
			return GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static void call(MonoBehaviour b, string message)
		{
			MethodInfo m = method(b.GetType(), message, 0);
			if (m != null && b)
				m.Invoke(b, null);
		}

		// Awake for the scripts of an active object and its active children, once each.
		internal static void wake(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					call(b, "Awake");
				}
			foreach (Transform child in go.transform.children.ToList())
				wake(child.gameObject);
		}

		// A coroutine runs at once up to its first yield; null waits a frame, WaitForSeconds its time.
		internal static void start(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			step(r);
		}

		static void step(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frameCount;
			r.at = Time.time + (wait != null ? wait.seconds : 0f);
		}

		internal static void destroyAt(Object obj, float time)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, time));
		}

		static void destroy(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove(c);
			if (obj is GameObject go)
			{
				GameObject.scene.Remove(go);
				go.transform.SetParent(null);
				foreach (Component part in go.components)
					part.destroyed = true;
				foreach (Transform child in go.transform.children.ToList())
					destroy(child.gameObject);
			}
		}
	}
}
