/*
 * Sets per-layer cull distances for the main camera; layers left at zero use the camera's far clip
 * plane.
 */
using UnityEngine;

public class OcclusionController : MonoBehaviour {

	void Start () 
	{
		float[] distances = new float[32];
		distances[8]=70;
		distances[9]=90;
		distances[10]=60;
		Camera.main.layerCullDistances =distances;
	}
}
