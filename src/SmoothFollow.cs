/*
 * Eases its object toward the target's position each frame.
 */
using UnityEngine;

[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float damping = 5.0f;
	
	
	
	void LateUpdate()
	{
		// Covers damping×deltaTime of the remaining gap, e.g. 5×0.02 = 10% per frame; Lerp clamps
		// factors above 1, which snaps to the target.
		transform.position = Vector3.Lerp (transform.position, target.position, damping * Time.deltaTime);
	}

}
