/*
 * Hides this object's renderer as soon as the component wakes.
 */
using UnityEngine;

public class mensagem : MonoBehaviour {
	public GameObject aviso;
	public int tempo = 5;
	
	void Awake () {
		this.renderer.enabled = false;
	}
}
