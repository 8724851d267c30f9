/*
 * Switches a character from animation to physics when it is killed. Awake makes every active child
 * rigidbody kinematic. Kill acts once: it disables all colliders, calls the HUD's setPreyCount and
 * removes the root rigidbody, then ActivateRagdoll turns off the animator. ActivateRagdoll also
 * swaps nonRagdollObjects for ragdollObject, makes the rigidbodies dynamic and knocks the pelvis
 * along the player's facing.
 */
using UnityEngine;

public class RagdollSetter : MonoBehaviour {
    private Animator anim;

    //Toggle between ragdoll and animator. True if ragdoll is activated
    private bool isRagdollActivated;

    [SerializeField]
    private GameObject[] nonRagdollObjects;
    [SerializeField]
    private GameObject ragdollObject;
    [SerializeField]
    private Rigidbody pelvisRagdoll;   
    
    private void Awake() {
        anim = GetComponent<Animator>();
        //Turns off ragdolling as soon as it is loaded
        ToggleRagdoll(true);
    }

    public void Kill() {

        // The flag makes repeat calls return without calling setPreyCount again.
        if (isRagdollActivated) {
            return;        
        }
        Collider[]  colliders = GetComponentsInChildren<Collider>();
        for (int i = 0; i< colliders.Length; i++) {
            colliders[i].enabled = false;
        }
  
		GameObject.FindGameObjectWithTag ("Hud").GetComponent<EventHandler> ().setPreyCount ();

        // Destroy takes effect at the end of the frame, so the checks in ActivateRagdoll may still
        // find this Rigidbody.
        if (GetComponent<Rigidbody>()) {
            Destroy(GetComponent<Rigidbody>());
        }

        isRagdollActivated = true;
        ActivateRagdoll();
    }
    /// <summary>
    /// Turn off animator
    /// Add Force or Impulse
    /// </summary>
    private void ActivateRagdoll() {
        Transform playerTransform = GameObject.FindWithTag("Player").transform;

        // Collisions between the ragdoll's colliders and both the player and this body's
        // non-trigger collider are turned off before the physics starts.
        IgnoreCollisions();

        if (GetComponent<PerformanceOptimization>()) {
            Destroy(GetComponent<PerformanceOptimization>());
        }

        anim.enabled = false;
        if (GetComponent<Rigidbody>()) {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }

        // ragdollObject is activated and the other objects are hidden before ToggleRagdoll runs,
        // because GetComponentsInChildren skips inactive objects. This order makes the ragdoll's
        // rigidbodies dynamic and leaves the hidden ones out.
        ragdollObject.SetActive(true);
        for (int i = 0; i< nonRagdollObjects.Length; i++) {
            nonRagdollObjects[i].SetActive(false);
        }

        ToggleRagdoll(false);

        // The single impulse is 250 up plus 400 along the player's forward, so the body flies off
        // in the direction the player faces.
        pelvisRagdoll.AddForce(Vector3.up * 250 + playerTransform.forward * 400, ForceMode.Impulse);
    }

    /// <summary>
    /// Randomize throw direction
    /// </summary>
    private Vector3 RandomizeThrow() {
        // Picks world left or right with equal chance, then scales it by a random 50 to 400.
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

    private void IgnoreCollisions()
    {
        // Passing true includes inactive children, so the ragdoll's colliders are found even while
        // ragdollObject is hidden.
        Collider[] collidersOfDeadBody = ragdollObject.GetComponentsInChildren<Collider>(true);
        Collider playerCollider = GameObject.FindWithTag("Player").GetComponent<Collider>();

        Collider colliderNonTrigger= null;
        Collider[] colliders = GetComponents<Collider>();
        for(int i=0;i<colliders.Length; i++)
        {
            // If several non-trigger colliders sit on this object, the last one found is used.
            if(!colliders[i].isTrigger)
            {
                colliderNonTrigger = colliders[i];
            }
        }

        for (int i= 0; i < collidersOfDeadBody.Length; i++) {
            Physics.IgnoreCollision(collidersOfDeadBody[i].GetComponent<Collider>(), playerCollider);
            Physics.IgnoreCollision(collidersOfDeadBody[i].GetComponent<Collider>(), colliderNonTrigger);
        }


    }
}
