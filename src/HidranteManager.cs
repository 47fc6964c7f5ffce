/*
 * On the player's entry, starts the emitter, enables the collider and plays the sound; this
 * component never turns them off.
 */
using UnityEngine;

public class HidranteManager : MonoBehaviour {
	public ParticleEmitter emissorParticula;
	public Collider colisao;
	public AudioSource som;
	public Renderer modeloAgua;
	
	void OnTriggerEnter(Collider obj){
		if(obj.tag == "Player"){
			emissorParticula.emit = true;
			colisao.enabled = true;
			som.Play();
		}
	}
}
