/*
 * On the player's entry, plays the door sound and opening animation and enables the door collider.
 * While the player stays inside, Update cross-fades to Saindo whenever no clip is playing. Leaving
 * closes the door and disables the collider.
 */
using UnityEngine;

public class TaxiManager : MonoBehaviour {
	
	bool ativo;
	
	public Collider colisaoPorta;
	
	void Awake(){
		animation["abrirPorta"].speed = 1.5f;
		animation["fecharPorta"].speed = 1.5f;
	}
	
	void Update () {

		if(ativo && !animation.isPlaying){
			animation.CrossFade("Saindo");
		}
	}
	void OnTriggerEnter(Collider obj){
		if(obj.gameObject.tag == "Player"){
			ativo = true;
			audio.volume = DadosIngame.Global_SOUND;
			audio.Play();
			animation.Play("abrirPorta");
			colisaoPorta.enabled = true;
		}
	}
	
	void OnTriggerExit(Collider obj){
		if(obj.gameObject.tag == "Player"){
			ativo = false;
			animation.CrossFade("fecharPorta");
			colisaoPorta.enabled = false;
		}
	}
}
