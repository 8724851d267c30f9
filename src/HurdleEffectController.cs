/*
 * Spawns the Sparks prefab from Resources at this object's position each time a Player-tagged
 * object collides with it.
 */
using UnityEngine;

public class HurdleEffectController : MonoBehaviour {

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.CompareTag ("Player")) {
			Object.Instantiate(Resources.Load ("Sparks"),gameObject.transform.position,Quaternion.identity);
		}

	}
}
