/*
 * Plays a splash sound and a water effect the first time a Player-tagged object collides with this
 * object.
 */
using UnityEngine;

public class HydrantWaterController : MonoBehaviour {

	public GameObject waterEffect;
	private bool alreadyRun;
	// Use this for initialization
	void Start () {
		alreadyRun = false;
	}

	void OnCollisionEnter(Collision collision)
	{
		// alreadyRun is set on the first Player collision and never cleared, so the splash happens
		// once per object.
		if(collision.gameObject.CompareTag("Player") && !alreadyRun)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);
			alreadyRun = true;
			// The clone spawned here is separate from waterEffect itself, which is activated now
			// and deactivated by StopWater three seconds later.
			Object.Instantiate(waterEffect,gameObject.transform.position,Quaternion.identity);
			waterEffect.SetActive(true);
			Invoke ("StopWater",3.0f);
		}
	}

	void StopWater()
	{
		waterEffect.SetActive(false);
	}
}
