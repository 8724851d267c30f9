// Stand-in for the Unity engine, which can't be had here: one plain scene of GameObjects and their
// components, found by name, tag and type, with Unity's life cycle (see Host). Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed Object tests false and equals null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		internal Object copy() { return (Object)MemberwiseClone(); }

		// The copy stands where the original does.
		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored and the copy keeps the original's name, unlike
			// Unity, which applies that rotation and adds (Clone) to the name.
			GameObject clone = copyOf((GameObject)original);
			clone.transform.position = position;
			Host.wake(clone);
			return clone;
		}

		// Copies the whole hierarchy; references inside it are pointed at the copies.
		static GameObject copyOf(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = original.copy(null, copies);
			foreach (Component c in copies.Values.OfType<Component>())
			{
				foreach (FieldInfo f in Host.fields(c.GetType()))
				{
					object value = f.GetValue(c);
					Object[] array = value as Object[];
					if (value is Object && copies.ContainsKey((Object)value))
						f.SetValue(c, copies[(Object)value]);
					else if (array != null)
					{
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] != null && copies.ContainsKey(array[i]))
								array[i] = copies[array[i]];
						f.SetValue(c, array);
					}
				}
			}
			return clone;
		}

		// Carried out at the end of the frame.
		public static void Destroy(Object obj, float t = 0f)
		{
			Host.destroyAt(obj, Time.time + t);
		}

		// Components on active objects, disabled ones too.
		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.wake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T component = System.Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
				Host.wake(this);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// This object's components, then those of its children; inactive children are skipped unless
		// includeInactive.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			IEnumerable<T> found = components.OfType<T>();
			foreach (Transform child in transform.children)
				if (includeInactive || child.gameObject.activeSelf)
					found = found.Concat(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		// Calls the method on every script here, disabled ones too, as physics and animation events do.
		public void SendMessage(string methodName, object value = null)
		{
			// Where no script has the method, nothing happens, and inactive objects still get the
			// call, unlike Unity, which logs an error for a missing receiver and skips inactive
			// objects.
			object[] args = value == null ? null : new object[] { value };
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Host.method(b.GetType(), methodName, value == null ? 0 : 1);
				if (m != null)
					m.Invoke(b, args);
			}
		}

		/// <summary>
		/// Matches a plain name only, unlike Unity, which also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal GameObject copy(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject go = (GameObject)copy();
			copies[this] = go;
			go.components = new List<Component>();
			foreach (Component c in components)
			{
				Component cc = (Component)c.copy();
				cc.gameObject = go;
				if (cc is MonoBehaviour b)
					b.awoken = b.started = false;
				go.components.Add(cc);
				copies[c] = cc;
			}
			go.transform = (Transform)copies[transform];
			go.transform.children = new List<Transform>();
			go.transform.parent = null;
			go.transform.SetParent(parent);
			scene.Add(go);
			foreach (Transform child in transform.children)
				child.gameObject.copy(go.transform, copies);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(invoke(methodName, time));
		}

		IEnumerator invoke(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.method(GetType(), methodName, 0).Invoke(this, null);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.start(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();

		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public void SetParent(Transform parent)
		{
			if (this.parent is not null)
				this.parent.children.Remove(this);
			this.parent = parent;
			if (parent is not null)
				parent.children.Add(this);
		}

		public Vector3 forward { get { return TransformDirection(Vector3.forward); } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Adds each angle to eulerAngles and wraps to 0..360, unlike Unity, which composes
			// rotations, so only turns about y give the same result.
			eulerAngles = new Vector3((eulerAngles.x + xAngle + 360f) % 360f, (eulerAngles.y + yAngle + 360f) % 360f, (eulerAngles.z + zAngle + 360f) % 360f);
		}

		// Moves in this object's own space.
		public void Translate(Vector3 translation)
		{
			position = position + TransformDirection(translation);
		}

		// Turns a direction by this object's heading (the y angle) alone.
		public Vector3 TransformDirection(Vector3 direction)
		{
			float a = eulerAngles.y * Mathf.Deg2Rad;
			float cos = (float)System.Math.Cos(a), sin = (float)System.Math.Sin(a);
			return new Vector3(direction.x * cos + direction.z * sin, direction.y, direction.z * cos - direction.x * sin);
		}
	}
}
