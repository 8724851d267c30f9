// Plays one short level on the stand-in engine and prints what each step gave.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Builds level 0, then plays it in short spans. Between spans it sets inputs and sends
	/// messages, and it prints what the scene shows after each.
	/// </summary>
	static void Main()
	{
		Level.Build(0);
		// Captured once. SoundManager.Instance finds the component Build made, and the prints
		// below read which clip it was last given.
		AudioSource effects = SoundManager.Instance.effectsSource;
		Image health = GameObject.Find("bar_PlayerHealthFill").GetComponent<Image>();

		// 2 s is 40 frames; the first one runs every script's Start.
		Level.Play(2f);
		Console.WriteLine("Mission, typing: " + GameObject.Find("LevelText").GetComponent<Text>().text.Replace("\n", " "));
		Level.Play(2f);
		Console.WriteLine("Mission, typed: " + GameObject.Find("LevelText").GetComponent<Text>().text.Replace("\n", " "));
		Level.Play(2f);
		// Find skips destroyed and inactive objects, so this prints true once the mission text has
		// been destroyed or hidden.
		Console.WriteLine("Mission gone after its pause: " + (GameObject.Find("LevelText") == null));

		Console.WriteLine("Joystick popup on level 0: " + GameObject.Find("JoystickPopup").GetComponent<Image>().enabled);
		// The animator's state, as its controller would have it once the player runs.
		Level.player.GetComponent<Animator>().Play("MovementBlendTree");
		// (0, 1) is full forward; the later (0.5, 0.3) is half right and slower.
		GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>().position = new Vector2(0, 1);
		Level.Play(1f);
		Console.WriteLine("Joystick forward for 1 s: player at " + Level.player.transform.position + ", music volume " + SoundManager.Instance.BackgroundSoundSource.volume + ", popup gone: " + (GameObject.Find("JoystickPopup") == null));
		GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>().position = new Vector2(0.5f, 0.3f);
		Level.Play(1f);
		Console.WriteLine("Joystick half right, slow, for 1 s: player at " + Level.player.transform.position + ", heading " + Level.player.transform.eulerAngles.y + ", music volume " + SoundManager.Instance.BackgroundSoundSource.volume);
		// The stick is released before the attack steps.
		GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>().position = new Vector2(0, 0);

		// SendMessage finds OnTriggerEnter on every script of the trigger, private methods and
		// base classes included, and passes the collider as its one argument.
		Level.attackTrigger.SendMessage("OnTriggerEnter", Level.enemy.GetComponent<Collider>());
		Console.WriteLine("Enemy in the attack trigger, attack prompt: " + GameObject.Find("AttackNowImage").GetComponent<Image>().enabled);
		Level.player.SendMessage("KillEnemy");
		// 0.1 s is two frames.
		Level.Play(0.1f);
		Console.WriteLine("KillEnemy: points " + Variables.points + ", sound " + effects.clip.name + ", ragdoll thrown at " + Level.enemy.GetComponentInChildren<RagdollSetter>().GetComponentsInChildren<Rigidbody>()[0].velocity);

		Level.player.GetComponent<PlayerController>().CarHit();
		Level.player.GetComponent<PlayerController>().setHealth(0.25f);
		Console.WriteLine("Car hit, 0.25 damage: health fill " + health.fillAmount + ", bloody screen " + GameObject.Find("BloodyScreen").GetComponent<Image>().enabled);
		Level.Play(0.5f);
		Console.WriteLine("After 0.5 s: bloody screen " + GameObject.Find("BloodyScreen").GetComponent<Image>().enabled);

		Level.hydrant.SendMessage("OnCollisionEnter", new Collision(Level.player));
		// GetChild(0) is the Water object that Build made inactive.
		Console.WriteLine("Hydrant hit: sound " + effects.clip.name + ", water " + Level.hydrant.transform.GetChild(0).gameObject.activeSelf);
		Level.Play(3f);
		Console.WriteLine("After 3 s: water " + Level.hydrant.transform.GetChild(0).gameObject.activeSelf);
	}
}
