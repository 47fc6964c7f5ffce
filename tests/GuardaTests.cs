/*
 * Sets up a guard, its danger zone and a runner by hand. It then sends the zone's trigger messages
 * and checks the guard's movement state, whistle, renderer, position and facing as the engine
 * steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GuardaTests : Teste
{
	readonly AI_Guardinha guarda;
	readonly AreaPerigoGuardinha zona;
	readonly CharacterController jogador;

	public GuardaTests()
	{
		jogador = Corredor();
		guarda = Cenas.Novo<AI_Guardinha>("Guarda");
		guarda.gameObject.AddComponent<Animation>();
		guarda.modelo = guarda.gameObject.AddComponent<Renderer>();
		guarda.playerAudio = guarda.gameObject.AddComponent<AudioSource>();
		guarda.sfx_apito = new AudioClip("apito");
		guarda.sfx_correndo = new AudioClip("correndo");
		zona = Cenas.Novo<AreaPerigoGuardinha>("Posto");
		zona.gameObject.AddComponent<Animation>();
		// The zone is turned 180 degrees about y, and the return test expects the guard to end
		// with this same yaw.
		zona.transform.rotation = Quaternion.Euler(0, 180, 0);
		zona.modelo = guarda.transform;
		Engine.Step();
	}

	[Fact]
	public void Guard_whistles_as_it_starts_running_chases_in_its_zone_and_attacks_in_reach()
	{
		zona.SendMessage("OnTriggerEnter", jogador);
		Engine.Run(0.1f);
		Assert.Equal("Correndo", guarda.statusMovimento);
		Assert.Equal(1, Engine.sounds.Count(s => s == "apito"));
		Assert.True(guarda.modelo.enabled);
		Assert.True(Ate(() => guarda.statusMovimento == "Atacando", 5));
		// Attacking is expected only once the guard is within 1.5 units of the runner, who starts
		// 6 units ahead.
		Assert.InRange(Vector3.Distance(guarda.transform.position, jogador.transform.position), 0, 1.5f);
		Engine.Step();
		Assert.True(guarda.animation.IsPlaying("ataque"));
	}

	[Fact]
	public void Guard_returns_to_its_post_takes_its_facing_is_hidden_below_0_and_idles_after_the_end()
	{
		zona.SendMessage("OnTriggerEnter", jogador);
		Engine.Run(1.5f);
		zona.SendMessage("OnTriggerExit", jogador);
		Engine.Run(0.1f);
		Assert.True(Ate(() => guarda.statusMovimento == "Parado", 8));
		Assert.InRange(Vector3.Distance(guarda.transform.position, zona.transform.position), 0, 0.5f);
		Assert.Equal(180, guarda.transform.eulerAngles.y, 1);
		Engine.Step();
		// One step after the guard goes idle, TtempoDormir must have gone negative and the model's
		// renderer must be switched off.
		Assert.True(guarda.TtempoDormir < 0);
		Assert.False(guarda.modelo.enabled);

		// With the game over, a new entry into the zone must leave the guard idle and still facing
		// 180 degrees.
		Achar<DadosIngame>().gameover = true;
		zona.SendMessage("OnTriggerEnter", jogador);
		Engine.Run(1);
		Assert.Equal("Parado", guarda.statusMovimento);
		Assert.Equal(180, guarda.transform.eulerAngles.y, 1);
	}
}
