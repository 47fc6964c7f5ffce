/*
 * Tests the enemy AI_Inimigo inside its AreaPerigo zone. The constructor builds a scene shared by
 * every test: a runner from Corredor, a zone with the enemy as its child, and the Animation,
 * particle emitter, audio source and three clips the enemy uses. One Step then lets start-up code
 * run. Tests drive the zone with OnTriggerEnter and OnTriggerExit messages and poll
 * statusMovimento with Ate.
 */
using UnityEngine;
using Xunit;

public class InimigoTests : Teste
{
	readonly AI_Inimigo cao;
	readonly AreaPerigo zona;
	readonly CharacterController jogador;

	public InimigoTests()
	{
		jogador = Corredor();
		zona = Cenas.Novo<AreaPerigo>("Zona");
		cao = Cenas.Novo<AI_Inimigo>("Cachorro");
		cao.transform.parent = zona.transform;
		cao.gameObject.AddComponent<Animation>();
		cao.particula = cao.gameObject.AddComponent<ParticleEmitter>();
		cao.playerAudio = cao.gameObject.AddComponent<AudioSource>();
		cao.sfx_dormindo = new AudioClip("dormindo");
		cao.sfx_parado = new AudioClip("parado");
		cao.sfx_correndo = new AudioClip("correndo");
		cao.velocidadeGirar = 3;
		Engine.Step();
	}

	[Fact]
	public void Enemy_sleeps_when_its_timer_runs_out()
	{
		// With no one in the zone, 0.2 s is enough for the timer to expire, putting the enemy to
		// sleep with particles, the dormindo animation and its sound all on.
		Engine.Run(0.2f);
		Assert.Equal("Dormindo", cao.statusMovimento);
		Assert.True(cao.particula.emit);
		Assert.True(cao.animation.IsPlaying("dormindo"));
		Assert.Contains("dormindo", Engine.sounds);
	}

	[Fact]
	public void Enemy_chases_in_its_zone_attacks_in_reach_with_a_cooldown_then_walks_back_and_idles()
	{
		zona.SendMessage("OnTriggerEnter", jogador);
		Engine.Run(0.5f);
		Assert.Equal("Correndo", cao.statusMovimento);
		// Particles are off once it runs, so emit tracks the sleeping state.
		Assert.False(cao.particula.emit);
		Assert.Contains("correndo", Engine.sounds);
		Assert.True(cao.transform.position.z > 0.3f);
		// Ate waits for the condition with a limit of 8; on reaching Atacando the enemy should be
		// within 1.5 units of the runner.
		Assert.True(Ate(() => cao.statusMovimento == "Atacando", 8));
		Assert.InRange(Vector3.Distance(cao.transform.position, jogador.transform.position), 0, 1.5f);
		Engine.Run(0.5f);
		// Half a second later it is still in Atacando, not back to running.
		Assert.Equal("Atacando", cao.statusMovimento);

		zona.SendMessage("OnTriggerExit", jogador);
		// After the runner leaves, the enemy should walk back to within 2 units of the zone, idle,
		// and then fall asleep within 4 more.
		Assert.True(Ate(() => cao.statusMovimento == "Parado", 10));
		Assert.InRange(Vector3.Distance(cao.transform.position, zona.transform.position), 0, 2);
		Assert.True(Ate(() => cao.statusMovimento == "Dormindo", 4));
	}

	[Fact]
	public void Enemy_in_a_turned_zone_runs_toward_the_runner()
	{
		// Turning the zone 90 degrees checks that the enemy heads for the runner's actual
		// position, not along the zone's original axis.
		zona.transform.rotation = Quaternion.Euler(0, 90, 0);
		zona.SendMessage("OnTriggerEnter", jogador);
		Assert.True(Ate(() => cao.statusMovimento == "Atacando", 8));
	}

	[Fact]
	public void Enemy_idles_once_the_stage_ends()
	{
		zona.SendMessage("OnTriggerEnter", jogador);
		Engine.Run(0.5f);
		Achar<DadosIngame>().faseCompleta = true;
		Engine.Step();
		// The position is captured after the step that sees faseCompleta, so any movement after it
		// would show as a change.
		Vector3 p = cao.transform.position;
		Engine.Run(1);
		Assert.Equal("Parado", cao.statusMovimento);
		Assert.Equal(p, cao.transform.position);
	}
}
