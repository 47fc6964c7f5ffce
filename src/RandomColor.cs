/*
 * At startup, sets a random RGB _Color on this object's renderer material.
 */
using UnityEngine;

public class RandomColor : MonoBehaviour {
	void Awake () {
		renderer.material.SetColor("_Color", new Color(Random.Range(0, 1.0f),Random.Range(0, 1.0f),Random.Range(0, 1.0f)));
	}
}
