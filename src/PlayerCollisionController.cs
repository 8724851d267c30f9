/*
 * Creates one leaves particle effect at Start and reuses it: each time this object enters a
 * trigger tagged Bush, the effect is moved 2 units ahead of it and played again.
 */
using UnityEngine;

public class PlayerCollisionController : MonoBehaviour {

	private ParticleSystem leavesEffect;

	// Use this for initialization
	void Start () {

		GameObject leaves = (GameObject)Instantiate(Resources.Load("Effects/LeavesEffect"),Vector3.zero,Quaternion.identity);
		leavesEffect = leaves.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Bush"))
		{

			leavesEffect.transform.position = transform.position + transform.forward * 2;
			leavesEffect.Play();
		}
	}
}
