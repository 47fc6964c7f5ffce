/*
 * Steers a guard from a trigger zone. The Player-tagged object entering or leaving the zone sets
 * or clears podeAtacar on the AI_Guardinha found on modelo. Update turns that flag into a target,
 * a movement status and timer resets. While the flag is set, the guard chases the player and its
 * sleep timer is held at full; once cleared, it heads back to this zone's position. Update does
 * nothing once DadosIngame reports the stage complete or game over.
 */
using UnityEngine;

public class AreaPerigoGuardinha : MonoBehaviour
{
	public Transform modelo;
	AI_Guardinha enemyScript;
	float distanciaLimite;
	Transform playerObj;
	PlayerControl playerScript;
	
	DadosIngame BDLocal;
	
	void Awake(){
		playerScript = (PlayerControl)FindObjectOfType(typeof(PlayerControl));
		playerObj = GameObject.FindGameObjectWithTag("Player").transform;
		enemyScript = (AI_Guardinha)modelo.GetComponent(typeof(AI_Guardinha));
		distanciaLimite = Random.Range(4f, 5f);
		BDLocal = (DadosIngame)FindObjectOfType(typeof(DadosIngame));
	}
	void Update(){
		if(BDLocal.faseCompleta || BDLocal.gameover){
			return;
		}
		if(enemyScript.podeAtacar){
			enemyScript.TtempoDormir = enemyScript.tempoDormir;
			enemyScript.direcaoAlvo = playerObj.position;
			if(enemyScript.statusMovimento == "Parado"){
				this.animation.Play(PlayMode.StopAll);
			}
		}else{
			enemyScript.direcaoAlvo = this.transform.position;
			
		}
		// The reach is redrawn each frame between 1 and 1.5 units. Attacking restarts
		// TtempoAtaque, and the Correndo branch below needs that timer to be at most zero.
		if(Vector3.Distance(modelo.position, playerObj.position) <= Random.Range(1, 1.5f) && enemyScript.podeAtacar && enemyScript.TtempoAtaque <= 0){
			enemyScript.statusMovimento = "Atacando";
			enemyScript.TtempoAtaque = enemyScript.tempoAtaque;
		}else if(Vector3.Distance(modelo.position, this.transform.position) <= 1 && !enemyScript.podeAtacar && enemyScript.TtempoDormir > 0){
			this.animation.Play(PlayMode.StopAll);
		}
		// Coming within 0.5 units of the zone while the player is outside ends the trip back.
		// Setting TtempoDormir to -1 makes both this test and the stop-animation test above fail,
		// so here the guard stays Parado until re-entry copies tempoDormir back in.
		if(Vector3.Distance(modelo.position, this.transform.position) <= 0.5f && !enemyScript.podeAtacar && enemyScript.TtempoDormir > 0) {
			enemyScript.statusMovimento = "Parado";
			modelo.rotation = this.transform.rotation;
			enemyScript.TtempoDormir = -1;
		}else if(enemyScript.TtempoAtaque <= 0 && enemyScript.TtempoDormir > 0) {
			enemyScript.statusMovimento = "Correndo";
			
		}
	}
	
	void OnTriggerExit(Collider obj){
		if(obj.tag == "Player"){
			enemyScript.podeAtacar = false;
		}
		
	}
	
	void OnTriggerEnter(Collider obj){
		if(obj.tag == "Player"){
			enemyScript.podeAtacar = true;
		}
	}
}
