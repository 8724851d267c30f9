/*
 * Drives the player's controller and attack controller on the built level. It checks how far the
 * player moves, the health bar fill, popups, sounds and what happens to nearby NPCs. Steering goes
 * through the joystick helper, which sets the tagged joystick's position for the scripts to read
 * on later frames. standsStillFor measures how long an action locks movement by checking the
 * player's z on both sides of the expected end.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The player on the level: steering, health, attacks, footprints, tutorials and bushes.
/// </summary>
public class PlayerTests : SceneTest
{
	PlayerController controller;
	PlayerAttackController attack;
	Transform player;
	/// <summary>
	/// The health bar's fillAmount stands in as the player's health, from 0 to 1.
	/// </summary>
	Image health;

	public PlayerTests()
	{
		controller = Level.player.GetComponent<PlayerController>();
		attack = Level.player.GetComponent<PlayerAttackController>();
		player = Level.player.transform;
		health = GameObject.Find("bar_PlayerHealthFill").GetComponent<Image>();
	}

	static void joystick(float x, float y)
	{
		GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>().position = new Vector2(x, y);
	}

	/// <summary>
	/// Distance covered in 1 s per forward push: 0.005 moves nothing, 0.3 covers 1.2, 0.6 covers
	/// 4.8, full forward 14, full back 2.5 backward.
	/// </summary>
	[Theory]
	[InlineData(0.005f, 0f)]
	[InlineData(0.3f, 1.2f)]
	[InlineData(0.6f, 4.8f)]
	[InlineData(1f, 14f)]
	[InlineData(-1f, -2.5f)]
	public void JoystickForwardPicksTheSpeedBand(float forward, float distance)
	{
		joystick(0, forward);
		Level.Play(1f);
		Assert.Equal(distance, player.position.z, 3);
	}

	[Fact]
	public void SteeringTurnsHoldsTheHeightAndHidesTheLevel0Popup()
	{
		// From height 5, one steered frame brings the player to 1.4 and 0.95 s more to 0, turned
		// to 65 degrees; moving also removes the level 0 joystick popup.
		player.position = new Vector3(0, 5, 0);
		Host.Frame(0.05f);
		Assert.True(enabled<Image>("JoystickPopup"));
		joystick(1, 1);
		Host.Frame(0.05f);
		Assert.Equal(1.4f, player.position.y, 3);
		Level.Play(0.95f);
		Assert.Equal(0f, player.position.y);
		Assert.Equal(65f, player.eulerAngles.y, 2);
		Assert.Null(GameObject.Find("JoystickPopup"));
		Assert.True(Variables.hasPlayerMoved);
	}

	[Fact]
	public void JoystickPopupGoesAfter8sOnLevel0AndIsOffOnOtherLevels()
	{
		// Unmoved, the popup is gone after 8.1 s on level 0, and level 1 has none after its first
		// frame.
		Level.Play(8.1f);
		Assert.Null(GameObject.Find("JoystickPopup"));
		Level.Build(1);
		Host.Frame(0.05f);
		Assert.Null(GameObject.Find("JoystickPopup"));
	}

	[Fact]
	public void PlayerStopsAtTheLevelTargetAndAtLevelEnd()
	{
		joystick(0, 1);
		// With 3 points the forward push moves nothing; with 0 points and the level complete it
		// still moves nothing and IsMove stays off.
		Variables.points = 3;
		Level.Play(0.5f);
		Assert.Equal(0f, player.position.z);
		Variables.points = 0;
		Variables.isLevelComplete = true;
		Level.Play(0.5f);
		Assert.Equal(0f, player.position.z);
		Assert.False(Level.player.GetComponent<Animator>().GetBool("IsMove"));
	}

	[Fact]
	public void SetHealthTakesDamageAboveAFifthAndKillsAtOrBelow()
	{
		Host.Frame(0.05f);
		// Full health less 0.75 leaves 0.25, less 0.1 leaves 0.15; being at or below a fifth, the
		// next 0.01 drops the fill to 0 and fails the level, which the skid before it did not.
		controller.setHealth(0.75f);
		controller.setHealth(0.1f);
		Assert.Equal(0.15f, health.fillAmount, 3);
		Assert.True(enabled<Image>("BloodyScreen"));
		controller.SkidPlayer();
		Assert.False(Variables.isLevelFail);
		controller.setHealth(0.01f);
		Assert.Equal(0f, health.fillAmount);
		Assert.True(Variables.isLevelFail);
		Assert.True(Level.player.GetComponent<Animator>().GetBool("IsDeath"));

		// On a fresh level, 0.8 leaves exactly 0.2, a fifth, so the next 0.01 kills.
		Level.Build(0);
		Host.Frame(0.05f);
		health = GameObject.Find("bar_PlayerHealthFill").GetComponent<Image>();
		Level.player.GetComponent<PlayerController>().setHealth(0.8f);
		Level.player.GetComponent<PlayerController>().setHealth(0.01f);
		Assert.Equal(0f, health.fillAmount);
	}

	[Fact]
	public void HealthRegeneratesToFullAndStaysOnceTheLevelIsWon()
	{
		Host.Frame(0.05f);
		// Fill goes 1, 0.5, 0.8, then stops at 1 rather than 1.1; once the level is complete a 0.5
		// hit is ignored.
		controller.setHealth(0.5f);
		controller.regenerateHealth(0.3f);
		Assert.Equal(0.8f, health.fillAmount, 3);
		controller.regenerateHealth(0.3f);
		Assert.Equal(1f, health.fillAmount);
		Variables.isLevelComplete = true;
		controller.setHealth(0.5f);
		Assert.Equal(1f, health.fillAmount);
	}

	[Fact]
	public void CarHitAndSkidStopThePlayerForAMoment()
	{
		joystick(0, 1);
		Host.Frame(0.05f);
		controller.CarHit();
		Assert.True(enabled<Image>("BloodyScreen"));
		standsStillFor(0.3f);
		controller.SkidPlayer();
		standsStillFor(0.5f);
	}

	[Fact]
	public void MeleeAttackLocksSteeringFor032Seconds()
	{
		joystick(0, 1);
		Host.Frame(0.05f);
		controller.MeleeAttack();
		// Still at 0.30 s and moving by 0.40 s, which brackets a 0.32 s lock.
		standsStillFor(0.35f);
	}

	// The player, steered forward, stands still until then, and moves on a frame later.
	void standsStillFor(float seconds)
	{
		float z = player.position.z;
		// The lock must end between seconds - 0.05 and seconds + 0.05: for 0.3 the player is still
		// at 0.25 s and has moved by 0.35 s.
		Level.Play(seconds - 0.05f);
		Assert.Equal(z, player.position.z);
		Level.Play(0.1f);
		Assert.True(player.position.z > z);
	}

	[Fact]
	public void HitEnemyAndKillEnemyTakeTheNearestNpc()
	{
		GameObject near = npc("Deer", new Vector3(0, 0, 2));
		// Both NPCs are entered, the deer at z 2; the attack controller's HitEnemy and KillEnemy
		// act on the deer, but its KillEnemy only plays the death. The KillEnemy message reaches
		// every player component with that method and brings the ragdoll, 1 point and PreyText 1.
		enter(Level.enemy);
		enter(near);
		Host.Frame(0.05f);

		attack.HitEnemy();
		Assert.True(near.GetComponent<Animator>().GetBool("IsHit"));
		Assert.Equal("PUNCHSOUND", effect());
		attack.KillEnemy();
		Assert.True(near.GetComponent<Animator>().GetBool("IsDeath"));
		Assert.Equal(0, Variables.points);
		Level.player.SendMessage("KillEnemy");
		Assert.True(GameObject.Find("Ragdoll").activeSelf);
		Assert.Equal(1, Variables.points);
		Assert.Equal("1", GameObject.Find("PreyText").GetComponent<Text>().text);
	}

	[Fact]
	public void StompKillsEveryNpcInRangeCracksTheGroundAndShakesTheCamera()
	{
		GameObject near = npc("Deer", new Vector3(0, 0, 2));
		enter(Level.enemy);
		enter(near);
		Host.Frame(0.05f);
		Vector3 camera = Camera.main.transform.position;

		// The crack lands at (0, 0, 4); after 10 s the camera is back in place and the crack is
		// gone.
		attack.Stomp();
		Assert.Equal("STOMPSOUND", effect());
		Assert.True(near.GetComponent<Animator>().GetBool("IsDeath"));
		Assert.Equal(1, Variables.points);
		Assert.Equal(new Vector3(0, 0, 4), GameObject.Find("Crack").transform.position);
		Host.Frame(0.05f);
		Assert.NotEqual(camera, Camera.main.transform.position);
		Level.Play(10f);
		Assert.Equal(camera, Camera.main.transform.position);
		Assert.Null(GameObject.Find("Crack"));
	}

	[Fact]
	public void StepsLeaveFootprintsWithSoundAndThePreyIsThrownAgain()
	{
		Host.Frame(0.05f);
		// Turned 90 degrees, the footprint's start rotation is 90 degrees in radians, the unit
		// particle rotation uses.
		player.Rotate(0, 90, 0);
		Level.player.SendMessage("LeaveRightFootPrint");
		ParticleSystem print = GameObject.Find("RightFootPrint").GetComponent<ParticleSystem>();
		Assert.True(print.isPlaying);
		Assert.Equal(90 * Mathf.Deg2Rad, print.startRotation, 3);
		Assert.Equal("STEPSOUND", SoundManager.Instance.runSoundSource.clip.name);
		Level.player.SendMessage("PlayAttackSound");
		Assert.Equal("PLAYERATTACKSOUND", effect());

		GameObject prey = npc("Deer", new Vector3(0, 0, 2), true);
		enter(prey);
		attack.KillEnemy();
		Rigidbody body = prey.GetComponent<Rigidbody>();
		// ThrowPreyEvent is repeated up to 60 times until the prey's upward speed reaches 800,
		// which must then be exact.
		for (int i = 0; i < 60 && body.velocity.y < 800; i++)
		{
			controller.ThrowPreyEvent();
		}
		Assert.Equal(800f, body.velocity.y);
	}

	[Fact]
	public void TutorialsShowTheRadarAndTheAttackPromptForAMoment()
	{
		Radar radar = Camera.main.GetComponent<Radar>();
		Assert.False(radar.enabled);
		// The attack prompt shows on the first entry, is gone after 1 s and stays off on the
		// second; the radar turns on by 3 s and its prompt is gone by 4 s.
		controller.EnableRadarTutorial();
		Assert.True(enabled<Image>("RadarImage") && enabled<Text>("RadarText"));
		enter(Level.enemy);
		Assert.True(enabled<Image>("AttackNowImage") && enabled<Text>("AttackNowText"));
		Level.Play(1f);
		Assert.False(enabled<Image>("AttackNowImage"));
		enter(Level.enemy);
		Assert.False(enabled<Image>("AttackNowImage"));
		Level.Play(2f);
		Assert.True(radar.enabled);
		Assert.True(enabled<Image>("RadarImage"));
		Level.Play(1f);
		Assert.False(enabled<Image>("RadarImage") || enabled<Text>("RadarText"));
	}

	[Fact]
	public void LeavesFlyWhereThePlayerEntersABush()
	{
		Host.Frame(0.05f);
		ParticleSystem leaves = GameObject.Find("LeavesEffect").GetComponent<ParticleSystem>();
		// Only a collider tagged Bush plays the leaves, placed 2 in z past the player at (1, 0,
		// 5).
		Level.player.SendMessage("OnTriggerEnter", add<Collider>("Rock"));
		Assert.False(leaves.isPlaying);
		player.position = new Vector3(1, 0, 5);
		Level.player.SendMessage("OnTriggerEnter", add<Collider>("Bush", "Bush"));
		Assert.True(leaves.isPlaying);
		Assert.Equal(new Vector3(1, 0, 7), leaves.transform.position);
	}
}
