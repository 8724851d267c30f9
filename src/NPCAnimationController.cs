/*
 * Drives an NPC's Animator through boolean parameters: a hit raises IsHit and clears the other
 * action flags, and a death also freezes the Rigidbody and switches off colliders before raising
 * IsDeath. Start must run first, because both calls use the Animator cached there.
 */
using UnityEngine;

public class NPCAnimationController : MonoBehaviour
{

    private Animator NPCanim;

    void Start ()
    {
				NPCanim = GetComponent<Animator> ();
    }

    void Update ()
    {
    
    }

		public void disableAI(){
				// The search includes this object itself; when no AIRig is found, the call does
				// nothing.
				if(GetComponentInChildren<RAIN.Core.AIRig>())
						GetComponentInChildren<RAIN.Core.AIRig>().enabled = false;
		}

		public void playHitAnimation(){
				NPCanim.SetBool ("IsHit", true);
				NPCanim.SetBool ("IsShoot", false);
				NPCanim.SetBool ("IsRun", false);
				NPCanim.SetBool ("IsIdle", false);
				NPCanim.SetBool ("ShoutNow", false);
				NPCanim.SetBool ("IsSit", false);
				NPCanim.SetBool ("IsSitIdle", false);
		}

		public void playDeathAnimation ()
		{
				// A kinematic body is no longer moved by physics after death.
				if (GetComponent<Rigidbody> ()) {
						GetComponent<Rigidbody> ().isKinematic = true;
				}
				// Colliders on this object are included, along with those on its children.
				Collider[] colliders = GetComponentsInChildren<Collider> ();
				for (int i = 0; i < colliders.Length; i++) {
						colliders [i].enabled = false;
				}
				NPCanim.SetBool ("IsDeath", true);
				NPCanim.SetBool ("IsHit", false);
				NPCanim.SetBool ("IsShoot", false);
				NPCanim.SetBool ("IsRun", false);
				NPCanim.SetBool ("Run", false);
				NPCanim.SetBool ("IsIdle", false);
				NPCanim.SetBool ("ShoutNow", false);
				NPCanim.SetBool ("IsSit", false);
				NPCanim.SetBool ("IsSitIdle", false);
		}
}
