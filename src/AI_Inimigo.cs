/*
 * Runs an enemy through the states "Parado", "Correndo", "Atacando" and "Dormindo" held in
 * statusMovimento, which AreaPerigo sets along with direcaoAlvo and the timers. Each frame Update
 * counts the timers down, moves and turns the enemy, then picks the animation and looping sound
 * for the state. A finished or lost level forces "Parado" and returns before anything else.
 */
using UnityEngine;

public class AI_Inimigo : MonoBehaviour
{
	public float velocidade = 1f;

	public float velocidadeGirar = 0.3f;

	public float tempoDormir = 3f;

	public float tempoAtaque = 1f;

	public string statusMovimento = "Parado";

	public float TtempoDormir;

	public float TtempoAtaque;

	public Vector3 direcaoAlvo;

	public bool podeAtacar;

	public ParticleEmitter particula;

	private DadosIngame BDLocal;

	public AudioSource playerAudio;

	public AudioClip sfx_dormindo;

	public AudioClip sfx_parado;

	public AudioClip sfx_correndo;

	private void Awake()
	{
		BDLocal = (DadosIngame)Object.FindObjectOfType(typeof(DadosIngame));
	}

	private void Update()
	{
		if (BDLocal.faseCompleta || BDLocal.gameover)
		{
			statusMovimento = "Parado";
			ChangeAnimation();
			SoundUpdate();
			return;
		}
		// Once the sleep timer drops below zero it stops counting, and the enemy is forced to
		// "Dormindo" with particles on every frame until the timer is set positive again, as
		// AreaPerigo does while the player is inside its trigger.
		if (TtempoDormir >= 0f)
		{
			if (statusMovimento == "Parado")
			{
				TtempoDormir -= 1f * Time.deltaTime;
			}
			particula.emit = false;
		}
		else
		{
			statusMovimento = "Dormindo";
			particula.emit = true;
		}
		// The attack timer is a cooldown: AreaPerigo refills it on each attack and allows the next
		// one only at zero or below.
		if (TtempoAtaque >= 0f)
		{
			TtempoAtaque -= 1f * Time.deltaTime;
		}
		if (statusMovimento == "Correndo")
		{
			base.transform.Translate(0f, 0f, velocidade * Time.deltaTime);
		}
		if (statusMovimento == "Correndo" || statusMovimento == "Atacando")
		{
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(direcaoAlvo - base.transform.position), velocidadeGirar * Time.deltaTime);
			// Zeroing x and z leaves a turn about the vertical axis only.
			base.transform.rotation = new Quaternion(0f, base.transform.rotation.y, 0f, base.transform.rotation.w);
		}
		ChangeAnimation();
		SoundUpdate();
	}

	private void ChangeAnimation()
	{
		switch (statusMovimento)
		{
		case "Parado":
			base.animation.CrossFade("parado", 0.3f);
			break;
		case "Dormindo":
			base.animation.CrossFade("dormindo", 1f);
			break;
		case "Correndo":
			base.animation.CrossFade("correndo", 0.3f);
			break;
		case "Atacando":
			base.animation.CrossFade("avancando", 0.1f);
			break;
		default:
			base.animation.CrossFade("parado", 0.3f);
			break;
		}
	}

	private void SoundUpdate()
	{
		// Each branch swaps and starts a clip only when it changes, so a looping sound is not
		// restarted each frame; "Atacando" gets silence.
		if (statusMovimento == "Dormindo")
		{
			if (playerAudio.audio.clip != sfx_dormindo)
			{
				playerAudio.audio.clip = sfx_dormindo;
				playerAudio.audio.Play();
			}
		}
		else if (statusMovimento == "Parado")
		{
			if (playerAudio.audio.clip != sfx_parado)
			{
				playerAudio.audio.clip = sfx_parado;
				playerAudio.audio.Play();
			}
		}
		else if (statusMovimento == "Correndo")
		{
			if (playerAudio.audio.clip != sfx_correndo)
			{
				playerAudio.audio.clip = sfx_correndo;
				playerAudio.audio.Play();
			}
		}
		else
		{
			playerAudio.audio.clip = null;
			playerAudio.audio.Stop();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
	}
}
