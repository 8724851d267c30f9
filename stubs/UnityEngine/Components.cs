// Stand-in for the Unity engine: cameras, animators, physics, particles, renderers, audio and
// saved preferences. They hold values for the scripts and the host; nothing is simulated.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float[] layerCullDistances = new float[32];
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		string state = "";

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float value; floats.TryGetValue(name, out value); return value; }
		// The state is only a name here, set by Play.
		public void Play(string stateName) { state = stateName; }
		/// <summary>
		/// layerIndex is ignored, and the state changes only through Play, unlike Unity, where the
		/// controller moves between states.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo
	{
		string state;
		public AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	public class Animation : Behaviour { }

	public enum RigidbodyConstraints { None }
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		/// <summary>
		/// Adds the force straight to velocity whatever the mode, unlike Unity, which scales it by
		/// mass and, for Force, by the time step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Moves by the full motion with no collision, unlike Unity's CharacterController, which
		/// stops or slides at colliders.
		/// </summary>
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public static class Physics
	{
		// No collisions are simulated, so there are none to ignore.
		public static void IgnoreCollision(Collider collider1, Collider collider2) { }
	}

	public class ParticleSystem : Component
	{
		public float startRotation;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	// Kept in a file in the working directory.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> saved()
		{
			if (values == null)
				values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return values;
		}

		public static int GetInt(string key, int defaultValue) { int value; return saved().TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { saved()[key] = value; }
		public static void DeleteAll() { values = new Dictionary<string, int>(); }
		public static void Save() { File.WriteAllLines(file, saved().Select(p => p.Key + "=" + p.Value)); }
	}
}
