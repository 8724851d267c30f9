using UnityEngine;

/// <summary>
/// Shakes the camera around where it stood for a short time, then puts it back.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
	public float shakeTime = 0.5f;
	public float shakeAmount = 0.3f;

	float shakeLeft;
	Vector3 restPosition;

	public void Shake()
	{
		if (shakeLeft <= 0)
		{
			restPosition = transform.position;
		}
		shakeLeft = shakeTime;
	}

	void Update()
	{
		if (shakeLeft > 0)
		{
			shakeLeft -= Time.deltaTime;
			transform.position = restPosition;
			if (shakeLeft > 0)
			{
				transform.position = restPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
			}
		}
	}
}
