/*
 * Starts stage 1, sends the runner collision and trigger messages from tagged objects, and checks
 * energy, status, penalty, sounds, particles and flash for each kind of hazard. It also checks
 * that hits do nothing while paused, during a respawn or after game over.
 */
using UnityEngine;
using Xunit;

public class HazardsTests : Teste
{
	/// <summary>
	/// The contact normal points back along negative z, and the tests expect the runner to be
	/// pushed that way, ending below z of -1 after half a second.
	/// </summary>
	static Collision Batida(string tag)
	{
		return new Collision(Objeto(tag).gameObject, new ContactPoint(new Vector3(0, 0, 1), new Vector3(0, 0, -1)));
	}

	[Theory]
	[InlineData("ColTrombar", "Dano(Clone)")]
	[InlineData("ColCachorro", "DanoCachorro(Clone)")]
	[InlineData("ColGuarda", "Dano(Clone)")]
	public void Hazards_collisions_knock_back_take_12_flash_and_sound(string tag, string particula)
	{
		PlayerControl p = Jogar();
		p.SendMessage("OnCollisionEnter", Batida(tag));
		// Each of the three tags costs 12 of the starting 100, leaving 88, and sets the flash to
		// half alpha, which then fades.
		Assert.Equal(88, p.energy);
		Assert.Equal("DamagePushTras", p.status);
		Assert.Equal(0.5f, p.flashObj.guiTexture.color.a);
		Assert.Contains(tag, Engine.sounds);
		Assert.NotNull(GameObject.Find(particula));
		Engine.Run(0.5f);
		Assert.True(p.transform.position.z < -1);
		Assert.True(p.flashObj.guiTexture.color.a < 0.5f);
	}

	[Fact]
	public void Hazards_a_pusher_hit_on_the_level_takes_8_and_one_from_above_nothing()
	{
		PlayerControl p = Jogar();
		GameObject o = Objeto("ColEmpurra").gameObject;
		// This hit's last vector points down, which the test treats as a hit from above, so energy
		// stays at 100. The next hit's vector points along z, and it costs 8, leaving 92.
		p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(o, Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, -1, 0)));
		Assert.Equal(100, p.energy);
		p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(o, Vector3.zero, new Vector3(0, 0, -1), new Vector3(0, 0, 1)));
		Assert.Equal(92, p.energy);
		Assert.Equal("DamagePushTras", p.status);
	}

	[Fact]
	public void Hazards_a_hole_takes_20_carries_to_its_respawn_then_a_penalty_and_hits_meanwhile_are_ignored()
	{
		PlayerControl p = Jogar();
		Collider buraco = Objeto("Buraco");
		var respawn = new GameObject("Respawn");
		respawn.transform.position = new Vector3(5, 0, 5);
		respawn.transform.rotation = Quaternion.Euler(0, 90, 0);
		// Respawn is a child of the hole, placed at (5,0,5) and turned 90 degrees. The runner is
		// expected to land exactly there with that angle.
		respawn.transform.parent = buraco.transform;
		p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(buraco.gameObject, Vector3.zero, Vector3.up, Vector3.zero));
		DadosIngame d = Achar<DadosIngame>();
		Assert.Equal(80, p.energy);
		Assert.True(d.respawn);
		Assert.Equal("posQueda", p.status);
		Engine.Run(1);
		// One second into the fall a bump must cost nothing, so energy stays at 80 after the
		// hole's 20.
		p.SendMessage("OnCollisionEnter", Batida("ColTrombar"));
		Assert.Equal(80, p.energy);

		Engine.Run(3.6f);
		Assert.False(d.respawn);
		Assert.Equal(new Vector3(5, 0, 5), p.transform.position);
		Assert.Equal(90, p.angulo, 1);
		Assert.StartsWith("Penalidade_", p.status);
		Engine.Run(2.1f);
		Assert.StartsWith("Parado", p.status);
	}

	[Theory]
	[InlineData("ColTropeca", 92, "DamagePushFrente")]
	[InlineData("ColEscorregaAgua", 96, "escorregando")]
	[InlineData("ColEscorrega", 96, "escorregando")]
	public void Hazards_trips_and_slips_take_energy_and_give_a_penalty(string tag, float energia, string status)
	{
		PlayerControl p = Jogar();
		p.SendMessage("OnTriggerEnter", Objeto(tag));
		Assert.Equal(energia, p.energy);
		Assert.Equal(status, p.status);
		// Each trip or slip sets a penalty of 2. After three seconds the runner must be back in a
		// Parado status.
		Assert.Equal(2, p.penalidade);
		Assert.Contains(tag, Engine.sounds);
		Engine.Run(3);
		Assert.StartsWith("Parado", p.status);
	}

	[Fact]
	public void Hazards_GameOver_ends_the_game_and_hits_are_ignored_while_paused_and_after_the_end()
	{
		PlayerControl p = Jogar();
		DadosIngame d = Achar<DadosIngame>();
		HUD hud = Achar<HUD>();
		// Clicking the home area pauses the game, so the bump below is ignored. Clicking back
		// resumes play.
		Clicar(hud.bot_areaHome);
		p.SendMessage("OnCollisionEnter", Batida("ColTrombar"));
		Assert.Equal(100, p.energy);
		Clicar(hud.bot_back);

		p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Objeto("GameOver").gameObject, Vector3.zero, Vector3.up, Vector3.zero));
		Assert.True(d.gameover);
		p.SendMessage("OnTriggerEnter", Objeto("ColTropeca"));
		p.SendMessage("OnCollisionEnter", Batida("ColCachorro"));
		Assert.Equal(100, p.energy);
	}
}
