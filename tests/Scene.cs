using System;
using System.Linq;
using System.Reflection;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

// The scene and the game's statics are global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the example's level scene, with the run state and saved settings as they
/// are when the game first starts.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		foreach (FieldInfo f in typeof(Variables).GetFields().Where(f => !f.IsLiteral))
		{
			f.SetValue(null, Activator.CreateInstance(f.FieldType));
		}
		loadUserPrefs();
		GameAnalytics.events.Clear();
		Application.openedURLs.Clear();
		Level.Build(0);
	}

	// As when UserPrefs is first used.
	protected static void loadUserPrefs()
	{
		typeof(UserPrefs).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
	}

	protected static T add<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component
	{
		return Level.make(name, tag, parent).AddComponent<T>();
	}

	// An NPC in the attack trigger's reach, with no ragdoll (it dies as an animation) or RagdollTest's.
	protected static GameObject npc(string name, Vector3 position, bool ragdoll = false)
	{
		GameObject npc = Level.make(name, "Animal");
		npc.transform.position = position;
		npc.AddComponent<Animator>();
		npc.AddComponent<Rigidbody>();
		npc.AddComponent<Collider>();
		npc.AddComponent<NPCAnimationController>();
		if (ragdoll)
		{
			npc.AddComponent<RagdollTest>();
		}
		return npc;
	}

	protected static void enter(GameObject npc)
	{
		Level.attackTrigger.SendMessage("OnTriggerEnter", npc.GetComponent<Collider>());
	}

	protected static string effect() { return SoundManager.Instance.effectsSource.clip.name; }
	protected static bool enabled<T>(string name) where T : Behaviour { return GameObject.Find(name).GetComponent<T>().enabled; }
}
