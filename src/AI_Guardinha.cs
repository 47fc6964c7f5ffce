/*
 * Moves a guard by a string state in statusMovimento, which other code sets along with the timers
 * and direcaoAlvo. Each frame Update counts the timers down, walks and turns the guard, then plays
 * the matching animation and running sound. A finished or lost level in DadosIngame forces
 * "Parado" and skips the rest.
 */
using UnityEngine;

public class AI_Guardinha : MonoBehaviour
{
	public float velocidade = 2f;

	public float velocidadeGirar = 3f;

	public float tempoDormir = 1f;

	public float tempoAtaque = 2f;

	public string statusMovimento = "Parado";

	public float TtempoDormir;

	public float TtempoAtaque;

	public Vector3 direcaoAlvo;

	public bool podeAtacar;

	public Renderer modelo;

	private DadosIngame BDLocal;

	public AudioClip sfx_apito;

	private string TStatus;

	public AudioSource playerAudio;

	public AudioClip sfx_correndo;

	private void Awake()
	{
		BDLocal = (DadosIngame)Object.FindObjectOfType(typeof(DadosIngame));
	}

	private void Update()
	{
		// TStatus keeps the previous frame's state, so the whistle sounds once, on the frame the
		// guard goes from "Parado" to "Correndo", and not on every frame it runs.
		if (TStatus == "Parado" && statusMovimento == "Correndo")
		{
			BDLocal.PlaySFX(sfx_apito, 0f, 1f);
		}
		TStatus = statusMovimento;
		if (BDLocal.faseCompleta || BDLocal.gameover)
		{
			statusMovimento = "Parado";
			ChangeAnimation();
			SoundUpdate();
			return;
		}
		// The sleep timer counts down only while standing and stops at its first negative value,
		// which hides the model.
		if (TtempoDormir >= 0f)
		{
			if (statusMovimento == "Parado")
			{
				TtempoDormir -= 1f * Time.deltaTime;
			}
			modelo.enabled = true;
		}
		else
		{
			modelo.enabled = false;
		}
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
			// Keeping only the y and w parts drops the tilt, so the guard turns about the vertical
			// axis even when the target is higher or lower.
			base.transform.rotation = new Quaternion(0f, base.transform.rotation.y, 0f, base.transform.rotation.w);
		}
		ChangeAnimation();
		SoundUpdate();
	}

	private void SoundUpdate()
	{
		if (statusMovimento == "Correndo")
		{
			// The clip is swapped and started only when it changes, so the running loop is not
			// restarted every frame.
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

	private void ChangeAnimation()
	{
		switch (statusMovimento)
		{
		case "Parado":
			base.animation.CrossFade("parado", 0.3f);
			break;
		case "Correndo":
			base.animation.CrossFade("correndo", 0.3f);
			break;
		case "Atacando":
			base.animation.CrossFade("ataque", 0.1f);
			break;
		default:
			base.animation.CrossFade("parado", 0.3f);
			break;
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
	}
}
