using UnityEngine;

public class PassiveCollider : MonoBehaviour
{
	public PassiveCollider()
	{
	}

	/// <summary>
	/// This collision callback does nothing.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
	}
	
}
