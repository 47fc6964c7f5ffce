/*
 * Steers the AI_Inimigo on its first child from a trigger area: the player entering or leaving
 * sets podeAtacar, and Update then picks the target and state every frame. While the player is
 * inside, the enemy is kept awake and chases the player; otherwise it heads back to the area's own
 * position.
 */
using UnityEngine;

public class AreaPerigo : MonoBehaviour
{
	private Transform modelo;

	private AI_Inimigo enemyScript;

	private float distanciaLimite;

	private Transform playerObj;

	private PlayerControl playerScript;

	private void Awake()
	{
		modelo = base.transform.GetChild(0);
		playerScript = (PlayerControl)Object.FindObjectOfType(typeof(PlayerControl));
		playerObj = GameObject.FindGameObjectWithTag("Player").transform;
		enemyScript = (AI_Inimigo)modelo.GetComponent(typeof(AI_Inimigo));
		distanciaLimite = Random.Range(4f, 5f);
	}

	private void Update()
	{
		if (enemyScript.podeAtacar)
		{
			enemyScript.TtempoDormir = enemyScript.tempoDormir;
			enemyScript.direcaoAlvo = playerObj.position;
		}
		else
		{
			enemyScript.direcaoAlvo = base.transform.position;
		}
		// Branch order sets priority: attack within a range rolled anew each frame (1 to 1.5) once
		// the cooldown is done, else stop near home, else run while awake.
		if (Vector3.Distance(modelo.position, playerObj.position) <= Random.Range(1f, 1.5f) && enemyScript.podeAtacar && enemyScript.TtempoAtaque <= 0f)
		{
			enemyScript.statusMovimento = "Atacando";
			enemyScript.TtempoAtaque = enemyScript.tempoAtaque;
		}
		else if (Vector3.Distance(modelo.position, base.transform.position) <= Random.Range(1.8f, 2f) && !enemyScript.podeAtacar && enemyScript.TtempoDormir > 0f)
		{
			enemyScript.statusMovimento = "Parado";
		}
		else if (enemyScript.TtempoAtaque <= 0f && enemyScript.TtempoDormir > 0f)
		{
			enemyScript.statusMovimento = "Correndo";
		}
	}

	private void OnTriggerExit(Collider obj)
	{
		if (obj.tag == "Player")
		{
			enemyScript.podeAtacar = false;
		}
	}

	private void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "Player")
		{
			enemyScript.podeAtacar = true;
		}
	}
}
