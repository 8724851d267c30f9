/*
 * Thin wrapper that drives an Animator through named parameters; Player creates one over its own
 * Animator.
 */
using UnityEngine;

public class PlayerAnimation {

	private Animator playerAnim;

	public PlayerAnimation(Animator animator)
	{
		playerAnim = animator;
	}

	/// <summary>
	/// Reads the bool parameter of that name, not the animator's current state.
	/// </summary>
	public bool CurrentAnimationEquals(string animationState)
	{
		return playerAnim.GetBool(animationState);
	}

	public float CurrentAnimationBlendEquals(string animationState)
	{
		return playerAnim.GetFloat(animationState);
	}

	public void IdleAnimation()
	{
	}

	/// <summary>
	/// Run and walk are set as opposites, and both clear IsHit and Death.
	/// </summary>
	public void RunAnimation()
	{
	
		playerAnim.SetBool("Walk",false);
		playerAnim.SetBool("Run",true);
		playerAnim.SetBool("IsHit",false);
		playerAnim.SetBool("Death", false);
	}

	public void WalkAnimation()
	{
		playerAnim.SetBool ("Walk", true);
		playerAnim.SetBool("Run",false);
		playerAnim.SetBool("IsHit",false);
		playerAnim.SetBool("Death", false);
	}

	public void SwimAnimation()
	{
		playerAnim.SetBool("Death", false);
	}

	public void GetHitAnimation()
	{
		// IsHit stays set until something clears it, such as RunAnimation, WalkAnimation or
		// PlayerController.ResetHit.
		playerAnim.SetBool("IsHit", true);
	}

	public void DeathAnimation()
	{
		playerAnim.SetBool("Death",true);
	}
}
