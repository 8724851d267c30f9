/*
 * Simpler ragdoll switch. Awake makes all active child rigidbodies kinematic. Kill stops the
 * animator, turns off collisions between the body's rigidbody colliders and the player, makes the
 * rigidbodies dynamic and throws the body with an upward and random sideways impulse. Unlike
 * RagdollSetter, it keeps no activation flag and swaps no objects.
 */
using UnityEngine;

public class RagdollTest : MonoBehaviour {

    private Animator anim;
    private Rigidbody rb;

    [SerializeField]
    private Transform gun;

    private Collider playerCollider;

    private void Awake() {
        anim = GetComponent<Animator>();
        // rb is the first Rigidbody on this object or its children, and only it receives the throw
        // impulse.
        rb = GetComponentInChildren<Rigidbody>();
        //Turns off ragdolling as soon as it is loaded
        ToggleRagdoll(true);
    }

    public void Kill() {

        ActivateRagdoll();
    }
    /// <summary>
    /// Turn off animator
    /// Add Force or Impulse
    /// </summary>
    private void ActivateRagdoll() {

        playerCollider = GameObject.FindWithTag("Player").GetComponent<Collider>();

        IgnoreCollisionsWithPlayer(playerCollider);

        anim.enabled = false;
        ToggleRagdoll(false);

        // For example, a throw of Vector3.left times 200 gives a world impulse of (-200, 400, 0).
        rb.AddForce(Vector3.up * 400 + RandomizeThrow(), ForceMode.Impulse);
        

    }

    /// <summary>
    /// Randomize throw direction
    /// </summary>
    private Vector3 RandomizeThrow() {
        // Picks world left or right with equal chance and scales it by a random 50 to 400.
        int leftRight = Random.Range(0, 2);
        Vector3 throwDirection = Vector3.zero;
        
        if (leftRight.Equals(0)) {
            throwDirection = Vector3.left;
        }
        else {
            throwDirection = Vector3.right;
        }
        throwDirection *= Random.Range(50f, 400f);

        return throwDirection;
    }

    private void ToggleRagdoll(bool toggle) {

        //Get all the rigidbodies in the child
        Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();

        for (int i = 0; i < rigidbodies.Length; i++) {
            rigidbodies[i].isKinematic = toggle;
        }
        
    }

    private void IgnoreCollisionsWithPlayer(Collider playerCollider)
    {
        // Each rigidbody's collider is taken from the rigidbody's own object.
        Rigidbody[] rigidbodiesOfDeadBody = GetComponentsInChildren<Rigidbody>();
        for (int i= 0; i < rigidbodiesOfDeadBody.Length; i++) {
            Physics.IgnoreCollision(rigidbodiesOfDeadBody[i].GetComponent<Collider>(), playerCollider);
        }
    }
}
