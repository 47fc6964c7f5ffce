/*
 * When the player enters, plays the parent's abrir animation and this sound at the global volume;
 * leaving plays fechar.
 */
using UnityEngine;

public class BueroManager : MonoBehaviour {
	void OnTriggerEnter(Collider obj){
		if(obj.gameObject.tag == "Player"){
			
			transform.parent.animation.Play("abrir");
			audio.volume = DadosIngame.Global_SOUND;
			audio.Play();
		}
	}
	
	void OnTriggerExit(Collider obj){
		if(obj.gameObject.tag == "Player"){
			transform.parent.animation.Play("fechar");
		}
	}
}
