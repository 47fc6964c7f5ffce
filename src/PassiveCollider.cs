/*
 * Receives collision-enter callbacks from physics and does nothing with them.
 */
using UnityEngine;

public class PassiveCollider : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
	}
	
}
