// The host's part for one short level, as the engine and the scene would do it: it builds the
// objects that the level's scripts look up by tag and name, puts what they load under Resources
// and sets the Inspector's fields.
using System;
using System.Linq;
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one level's scene for Program. Build must run before Play, and the static fields hold the
/// objects that Program drives directly.
/// </summary>
public static class Level
{
	public static GameObject player;
	public static GameObject attackTrigger;
	public static GameObject enemy;
	public static GameObject hurdle;
	public static GameObject hydrant;

	/// <summary>
	/// Each new GameObject joins the scene at once, so Find and FindWithTag see it unless a parent
	/// is inactive or it is later moved into Resources.
	/// </summary>
	public static GameObject make(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		return go;
	}

	// Blank placeholders, named after what they stand for.
	public static T[] placeholders<T>(params string[] names) where T : UnityEngine.Object, new()
	{
		// Makes one object per name, in the names' order. Given Enum.GetNames, clip i is named
		// after SoundState i, which matches SoundManager's soundClips[(int)sound] lookup.
		return names.Select(n => new T { name = n }).ToArray();
	}

	/// <summary>
	/// Runs Math.Round(seconds / 0.05) frames of 0.05 s each: 2 s is 40 frames and 0.1 s is 2.
	/// Anything under 0.025 s runs no frame.
	/// </summary>
	public static void Play(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / 0.05f); i++)
		{
			Host.Frame(0.05f);
		}
	}

	public static void Build(int level)
	{
		// Clearing first lets Build run again: the old scene, coroutines, pending Destroys,
		// resources and clock are all dropped.
		Host.Clear();
		// Touching UserPrefs runs its static constructor, which loads the saved level. This
		// assignment then overrides it before any Start runs on the first frame.
		UserPrefs.currentLevel = level;

		GameObject sound = make("SoundManager");
		// Awake runs inside AddComponent, so the sources and clips set below are seen only from
		// Start on.
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.BackgroundSoundSource = sound.AddComponent<AudioSource>();
		soundManager.effectsSource = sound.AddComponent<AudioSource>();
		soundManager.runSoundSource = sound.AddComponent<AudioSource>();
		soundManager.soundClips = placeholders<AudioClip>(Enum.GetNames(typeof(GameManager.SoundState)));
		soundManager.playerClips = placeholders<AudioClip>("STEPSOUND");

		GameObject manager = make("Manager", "Manager");
		manager.AddComponent<PauseResume>();
		manager.AddComponent<PointsManager>();

		GameObject camera = make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Radar>();
		camera.AddComponent<ShakeCamera>();
		camera.AddComponent<GameOverManager>();
		camera.AddComponent<OcclusionController>();

		GameObject hud = make("Hud", "Hud");
		EventHandler events = hud.AddComponent<EventHandler>();
		events.preyText = make("PreyText", parent: hud).AddComponent<Text>();
		events.bloodyScreen = make("BloodyScreen", parent: hud).AddComponent<Image>();
		// Starts hidden; EventHandler.blinkBloodyScreen shows it for 0.3 s.
		events.bloodyScreen.enabled = false;
		make("bar_PlayerHealthFill", parent: hud).AddComponent<Image>();
		make("Joystick", "Joystick", hud).AddComponent<EasyMobileJoystick>();
		GameObject popup = make("JoystickPopup", parent: hud);
		// The popup and its text start disabled; Program reads the image's enabled flag to see
		// whether it was shown.
		popup.AddComponent<Image>().enabled = false;
		make("JoystickPopupText", parent: popup).AddComponent<Text>().enabled = false;
		make("RadarImage", parent: hud).AddComponent<Image>().enabled = false;
		make("RadarText", parent: hud).AddComponent<Text>().enabled = false;
		make("AttackNowImage", parent: hud).AddComponent<Image>().enabled = false;
		make("AttackNowText", parent: hud).AddComponent<Text>().enabled = false;
		make("Mission").AddComponent<MissionObjective>();
		make("Zone", "EnableDisable").AddComponent<Collider>().isTrigger = true;

		// PutResource takes each GameObject out of the scene, so it is found only through
		// Resources until a copy is instantiated.
		Host.PutResource("Sparks", make("Sparks"));
		Host.PutResource("Effects/Crack", make("Crack"));
		GameObject leaves = make("LeavesEffect");
		leaves.AddComponent<ParticleSystem>();
		Host.PutResource("Effects/LeavesEffect", leaves);
		GameObject writer = make("MissionTypeWriter");
		// The private levelPrintText field points at the writer's own LevelText child.
		// Instantiating the prefab repoints it to the copy's child, which is the one Program finds
		// by name.
		Host.SetField(writer.AddComponent<MissionTypeWriterController>(), "levelPrintText", make("LevelText", parent: writer).AddComponent<Text>());
		Host.PutResource("uGUIMenus/MissionTypeWriter", writer);

		player = make("Player", "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		player.AddComponent<PlayerRunningEffectController>();
		PlayerController controller = player.AddComponent<PlayerController>();
		Host.SetField(controller, "dinoRightFootPrint", make("RightFootPrint", parent: player).AddComponent<ParticleSystem>());
		Host.SetField(controller, "dinoLeftFootPrint", make("LeftFootPrint", parent: player).AddComponent<ParticleSystem>());
		PlayerAttackController attack = player.AddComponent<PlayerAttackController>();
		attack.dust_effect_left = make("DustLeft", parent: player).AddComponent<ParticleSystem>();
		attack.dust_effect_right = make("DustRight", parent: player).AddComponent<ParticleSystem>();
		player.AddComponent<PlayerCollisionController>();
		// A child trigger. Program sends it OnTriggerEnter with the enemy's collider, and
		// NPCDetector keeps that collider because the enemy is tagged Enemy.
		attackTrigger = make("AttackTrigger", parent: player);
		attackTrigger.AddComponent<Collider>().isTrigger = true;
		attackTrigger.AddComponent<NPCDetectorCougarEdition>();
		attackTrigger.AddComponent<TutorialDetector>();

		enemy = make("Soldier", "Enemy");
		// 20 units along +z, the direction the player's transform faces at heading 0.
		enemy.transform.position = new Vector3(0, 0, 20);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Collider>();
		enemy.AddComponent<NPCAnimationController>();
		make("AI", parent: enemy).AddComponent<AIRig>();
		GameObject body = make("Body", parent: enemy);
		GameObject ragdoll = make("Ragdoll", parent: enemy);
		// The ragdoll starts inactive, so child searches that skip inactive objects miss its
		// pelvis Rigidbody until it is activated.
		ragdoll.SetActive(false);
		GameObject pelvis = make("Pelvis", parent: ragdoll);
		pelvis.AddComponent<Collider>();
		RagdollSetter setter = enemy.AddComponent<RagdollSetter>();
		Host.SetField(setter, "nonRagdollObjects", new GameObject[] { body });
		Host.SetField(setter, "ragdollObject", ragdoll);
		Host.SetField(setter, "pelvisRagdoll", pelvis.AddComponent<Rigidbody>());
		enemy.AddComponent<PerformanceOptimization>();

		hurdle = make("Hurdle", "Hurdle");
		hurdle.transform.position = new Vector3(0, 0, 30);
		hurdle.AddComponent<HurdleEffectController>();

		hydrant = make("Hydrant", "Hydrant");
		GameObject water = make("Water", parent: hydrant);
		water.SetActive(false);
		// Water is the hydrant's only child and starts inactive; Program reads it as GetChild(0).
		hydrant.AddComponent<HydrantWaterController>().waterEffect = water;
	}
}
