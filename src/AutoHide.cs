/*
 * Removes this object's renderer and mesh filter on wake, so it stays in the scene but is never
 * drawn.
 */
using UnityEngine;

public class AutoHide : MonoBehaviour
{
	void Awake()
	{
		Destroy(renderer);
		Destroy(GetComponent(typeof(MeshFilter)));
	}
}
