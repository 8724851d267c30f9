/*
 * Exercises the level's props, mission texts, NPC scripts, player health and saved settings inside
 * the scene that SceneTest sets up. Each test fires a script, either through SendMessage as a
 * collision or trigger would or by calling it directly. It then moves time on with Host.Frame for
 * one frame or Level.Play for a span of seconds. Finally it checks objects found by name or tag,
 * animator flags, the static Variables and UserPrefs, and the analytics events. Level.Build
 * rebuilds the scene for another level number mid-test.
 */
using System.Linq;
using GameAnalyticsSDK;
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The level around the player: its objects, the mission texts, the NPCs and the saved settings.
/// </summary>
public class LevelTests : SceneTest
{
	[Fact]
	public void HurdleSparksWhereThePlayerTouchesIt()
	{
		// The enemy hitting the hurdle is sent first to show that only the player's contact makes
		// sparks, which then sit at the hurdle's own position.
		Level.hurdle.SendMessage("OnCollisionEnter", new Collision(Level.enemy));
		Assert.Null(GameObject.Find("Sparks"));
		Level.hurdle.SendMessage("OnCollisionEnter", new Collision(Level.player));
		Assert.Equal(Level.hurdle.transform.position, GameObject.Find("Sparks").transform.position);
	}

	[Fact]
	public void HydrantSplashesOnTheFirstPlayerHitAndStopsAfter3s()
	{
		// One 0.05 s frame runs first, so the hydrant has been through a frame before the hit is
		// sent by hand.
		Host.Frame(0.05f);
		GameObject water = Level.hydrant.transform.GetChild(0).gameObject;
		Level.hydrant.SendMessage("OnCollisionEnter", new Collision(Level.player));
		Assert.True(water.activeSelf);
		Assert.Equal("WATERSPLASHSOUND", effect());
		Level.Play(3f);
		Assert.False(water.activeSelf);
		// A second hit after the 3 s splash has ended leaves the water off, so only the first
		// player hit splashes.
		Level.hydrant.SendMessage("OnCollisionEnter", new Collision(Level.player));
		Assert.False(water.activeSelf);
	}

	[Fact]
	public void MissionTypesTheLevelTargetThenGoes()
	{
		Level.Build(1);
		// 1.1 s into level 1 the text has typed only its first letter; by 4.1 s it holds the whole
		// target of 2 points, and one start event carrying that 2 has been sent; by 6.1 s the text
		// object is gone.
		Level.Play(1.1f);
		Text text = GameObject.Find("LevelText").GetComponent<Text>();
		Assert.Equal("S", text.text);
		Level.Play(3f);
		Assert.Equal("Score 2 points by destroying \n\neverything in your way!", text.text);
		Assert.Equal("Start:GorillaAttack:GorillaAttack:2:0", GameAnalytics.events.Single());
		Level.Play(2f);
		Assert.Null(GameObject.Find("LevelText"));
	}

	[Fact]
	public void MissionObjectiveShowsWhatIsLeftThenFades()
	{
		// With 4 points to go the text reads 4 left after 5 s, the muted music is playing again,
		// and the group's alpha is still 1; by 8 s it is below 0.1.
		Variables.points = 4;
		SoundManager.Instance.MuteMusic();
		GameObject objective = Level.make("MissionObjective");
		CanvasGroup group = objective.AddComponent<CanvasGroup>();
		objective.AddComponent<MissionObjectiveController>().mission_objective_text = add<Text>("ObjectiveText", parent: objective);
		Level.Play(5f);
		Assert.Equal("4 left", GameObject.Find("ObjectiveText").GetComponent<Text>().text);
		Assert.False(SoundManager.Instance.BackgroundSoundSource.mute);
		Assert.Equal(1f, group.alpha);
		Level.Play(3f);
		Assert.True(group.alpha < 0.1f);
	}

	[Fact]
	public void NpcPlaysHitAndDeathAndItsAiTurnsOff()
	{
		Host.Frame(0.05f);
		NPCAnimationController npc = Level.enemy.GetComponent<NPCAnimationController>();
		Animator anim = Level.enemy.GetComponent<Animator>();
		// The rigidbody is made non-kinematic first so the later check shows that
		// playDeathAnimation sets it kinematic again; the death flag also clears IsHit and every
		// child collider is switched off.
		Level.enemy.GetComponent<Rigidbody>().isKinematic = false;
		npc.playHitAnimation();
		Assert.True(anim.GetBool("IsHit"));
		npc.playDeathAnimation();
		Assert.True(anim.GetBool("IsDeath"));
		Assert.False(anim.GetBool("IsHit"));
		Assert.True(Level.enemy.GetComponent<Rigidbody>().isKinematic);
		Assert.All(Level.enemy.GetComponentsInChildren<Collider>(), c => Assert.False(c.enabled));
		npc.disableAI();
		Assert.False(Level.enemy.GetComponentInChildren<AIRig>().enabled);
	}

	[Fact]
	public void RagdollSetterThrowsTheBodyOnceAndCountsItOnce()
	{
		Host.Frame(0.05f);
		// Kill runs twice yet points reach only 1; after a frame the ragdoll shows, the body is
		// gone and the pelvis flies at (0, 250, 400) with physics on.
		Level.enemy.GetComponent<RagdollSetter>().Kill();
		Level.enemy.GetComponent<RagdollSetter>().Kill();
		Host.Frame(0.05f);
		Assert.Equal(1, Variables.points);
		Assert.True(GameObject.Find("Ragdoll").activeSelf);
		Assert.Null(GameObject.Find("Body"));
		Rigidbody pelvis = GameObject.Find("Pelvis").GetComponent<Rigidbody>();
		Assert.Equal(new Vector3(0, 250, 400), pelvis.velocity);
		Assert.False(pelvis.isKinematic);
		Assert.Null(Level.enemy.GetComponent<Rigidbody>());
		Assert.Null(Level.enemy.GetComponent<PerformanceOptimization>());
		Assert.False(Level.enemy.GetComponent<Animator>().enabled);

		// A body with no rigidbody at its root is thrown all the same.
		Level.Build(0);
		// The rebuilt enemy loses its root rigidbody before its first frame runs.
		Object.Destroy(Level.enemy.GetComponent<Rigidbody>());
		Host.Frame(0.05f);
		Level.enemy.GetComponent<RagdollSetter>().Kill();
		Assert.Equal(new Vector3(0, 250, 400), GameObject.Find("Pelvis").GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void RagdollTestThrowsAgainOnEachKill()
	{
		GameObject deer = npc("Deer", Vector3.zero, true);
		// Two kills in a row still leave the deer's rigidbody moving up at 800, with physics on
		// and its animator off.
		deer.GetComponent<RagdollTest>().Kill();
		deer.GetComponent<RagdollTest>().Kill();
		Assert.Equal(800f, deer.GetComponent<Rigidbody>().velocity.y);
		Assert.False(deer.GetComponent<Rigidbody>().isKinematic);
		Assert.False(deer.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void NpcIsSwitchedOffOutsideTheZoneAndBackOnInside()
	{
		Collider zone = GameObject.FindWithTag("EnableDisable").GetComponent<Collider>();
		Behaviour[] parts = { Level.enemy.GetComponent<Animator>(), Level.enemy.GetComponent<NPCAnimationController>(), Level.enemy.GetComponent<RagdollSetter>(), Level.enemy.GetComponentInChildren<AIRig>() };
		// The player's collider leaving changes nothing; only the collider tagged EnableDisable
		// switches the four parts off, makes the body kinematic and turns PerformanceOptimization
		// on, and entering it turns the parts back on and physics with them.
		Level.enemy.SendMessage("OnTriggerExit", Level.player.GetComponent<Collider>());
		Assert.All(parts, p => Assert.True(p.enabled));

		Level.enemy.SendMessage("OnTriggerExit", zone);
		Assert.All(parts, p => Assert.False(p.enabled));
		Assert.True(Level.enemy.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Level.enemy.GetComponent<PerformanceOptimization>().enabled);

		Level.enemy.SendMessage("OnTriggerEnter", zone);
		Assert.All(parts, p => Assert.True(p.enabled));
		Assert.False(Level.enemy.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void OcclusionCullsLayers8To10Nearer()
	{
		Host.Frame(0.05f);
		// Skip(7).Take(5) reads layers 7 to 11: layers 8, 9 and 10 get 70, 90 and 60, while 7 and
		// 11 stay 0, which in Unity means the camera's far plane applies.
		Assert.Equal(new float[] { 0, 70, 90, 60, 0 }, Camera.main.layerCullDistances.Skip(7).Take(5));
	}

	[Fact]
	public void PlayerHealthDiesOnceAndRegeneratesTo20AtMost()
	{
		// Health 30 less 30 is dead; 5 more leaves 0, not -5; from 19, two regenerations stop at
		// 20.
		PlayerHealth health = new PlayerHealth(30);
		health.reduceHealth(30);
		Assert.True(health.getDeathStatus());
		health.reduceHealth(5);
		Assert.Equal(0, health.getCurrentHealth());
		health.setCurrentHealth(19);
		health.regenerateHealth();
		health.regenerateHealth();
		Assert.Equal(20, health.getCurrentHealth());
	}

	[Fact]
	public void SavedUserPrefsComeBackWhenFirstUsed()
	{
		// Sound and music start on and cat 2 has no hat (-1); after Save the values are
		// overwritten in memory, so loadUserPrefs has to bring the saved ones back.
		Assert.True(UserPrefs.isSound && UserPrefs.isMusic);
		Assert.Equal(-1, UserPrefs.catData[2].currHat);
		UserPrefs.isSound = false;
		UserPrefs.currentLevel = 4;
		UserPrefs.catData[2].currHat = 1;
		UserPrefs.Save();
		UserPrefs.isSound = true;
		UserPrefs.currentLevel = 0;
		UserPrefs.catData[2].currHat = -1;
		loadUserPrefs();
		Assert.False(UserPrefs.isSound);
		Assert.Equal(4, UserPrefs.currentLevel);
		Assert.Equal(1, UserPrefs.catData[2].currHat);
	}
}
