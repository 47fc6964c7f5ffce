/*
 * Gives the object a random whole-degree yaw from 0 to 359 around world up on wake.
 */
using UnityEngine;

public class TurnAround : MonoBehaviour 
{
	void Awake() 
	{
		transform.Rotate(new Vector3(0, Random.Range(0,360), 0), Space.World);
	}
}
