/*
 * Exercises the in-game HUD through the shared test base. Each test starts a stage with Jogar or
 * loads a scene, changes state on components found with Achar, and advances the engine with Step
 * or Run. It then inspects what was drawn through Desenho and Textos, or what was played through
 * Engine.sounds. The tests cover the energy bar, the draining clock and bonus time, game over,
 * localized textures and the pause menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : Teste
{
	[Fact]
	public void Hud_energy_bar_width_follows_energy_and_blinks_at_30_or_less()
	{
		PlayerControl p = Jogar();
		p.energy = 50;
		Engine.Step();
		// With energy 50 the bar is expected to be 51 wide, checked to three decimals, and fully
		// opaque.
		Assert.Equal(51, Desenho("energia").rect.width, 3);
		Assert.Equal(1, Desenho("energia").color.a);
		p.energy = 30;
		// Sampling alpha over 20 frames catches the blink whatever its phase at the start: a
		// blinking bar must dip below half opacity and rise above it somewhere in that window.
		float[] alfas = Enumerable.Range(0, 20).Select(i => { Engine.Step(); return Desenho("energia").color.a; }).ToArray();
		Assert.True(alfas.Min() < 0.5f && alfas.Max() > 0.5f);
	}

	[Fact]
	public void Hud_clock_drains_by_difficulty_and_bonus_time_is_added_once_up_to_100()
	{
		Jogar();
		DadosIngame d = Achar<DadosIngame>();
		CronometroHUD c = Achar<CronometroHUD>();
		c.relogio.porcentagem = 50;
		d.dificuldade = 2;
		// At difficulty 2, one second of play is expected to take the clock from 50 to 48 percent.
		Engine.Run(1);
		Assert.Equal(48, c.relogio.porcentagem, 1);
		// A key pressed each frame sends OnGUI a key event besides the repaint.
		for (int i = 0; i < 60; i++)
		{
			Engine.Press(KeyCode.W);
			Engine.Step();
		}
		// The expected drop is the same 2 points as the timed second above, so the extra key
		// events reaching OnGUI must not add drain.
		Assert.Equal(46, c.relogio.porcentagem, 1);
		d.extraTime = 30;
		Engine.Step();
		Engine.Step();
		// Two steps pass before the check: the bonus of 30 lands on 46 to give 76, and extraTime
		// is reset to 0, so it is added only once.
		Assert.Equal(76, c.relogio.porcentagem, 0);
		Assert.Equal(0, d.extraTime);
		d.extraTime = 30;
		Engine.Step();
		// A second bonus of 30 on 76 would give 106; the expected 100 shows the clock is capped.
		Assert.Equal(100, c.relogio.porcentagem);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Hud_game_over_by_clock_or_energy_plays_the_defeat_sound_once(bool porRelogio)
	{
		PlayerControl p = Jogar();
		if (porRelogio) Achar<CronometroHUD>().relogio.porcentagem = 0.01f;
		else p.energy = 0;
		Engine.Run(1);
		Assert.True(Achar<DadosIngame>().gameover);
		// The count must be exactly 1, not just present, because game over stays true over many
		// frames during the one-second run.
		Assert.Equal(1, Engine.sounds.Count(s => s == "derrota"));
		Assert.NotNull(Desenho("gameover"));
	}

	[Fact]
	public void Hud_shows_level_and_phones_hides_bloqueio_and_takes_Portuguese_textures()
	{
		// lingua 1 selects Portuguese, as the hud_PT texture asserted below shows.
		DadosIngame.lingua = 1;
		Cenas.Fase(3);
		Renderer bloqueio = Cenas.Novo<Renderer>("Bloqueio", "bloqueio");
		Engine.Step();
		// After one step the HUD is expected to have disabled the Bloqueio renderer.
		Assert.False(bloqueio.enabled);
		Assert.Contains("LEVEL: 3", Textos());
		Assert.Contains("0/3", Textos());
		Assert.NotNull(Desenho("hud_PT"));
	}

	[Fact]
	public void Hud_pause_freezes_time_and_its_buttons_toggle_sound_resume_restart_and_exit()
	{
		PlayerControl p = Jogar();
		HUD hud = Achar<HUD>();
		// W is held so the runner is moving when pause starts, which lets the unchanged z below
		// prove that movement stops.
		Engine.Press(KeyCode.W);
		Clicar(hud.bot_areaHome);
		Assert.Equal(0, Time.timeScale);
		float t = Time.time, z = p.transform.position.z;
		Engine.Run(1);
		// With timeScale 0, Time.time does not advance at all during Run(1).
		Assert.Equal(t, Time.time);
		Assert.Equal(z, p.transform.position.z);
		Assert.Null(Desenho("fundoRelogio"));
		Assert.NotNull(Desenho("pausa"));
		Clicar(hud.bot_sound);
		Assert.Equal(0, DadosIngame.Global_SOUND);
		Clicar(hud.bot_sound);
		Assert.Equal(1, DadosIngame.Global_SOUND);

		Clicar(hud.bot_back);
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.5f);
		Assert.True(p.transform.position.z > z);
		Assert.NotNull(Desenho("fundoRelogio"));

		Clicar(hud.bot_areaHome);
		Clicar(hud.bot_restart);
		Engine.Run(0.6f);
		// The reload destroyed the old scene's HUD, so Unity's overloaded bool conversion reads it
		// as false.
		Assert.False(hud);
		Assert.Equal("FASE_1", Application.loadedLevelName);
		// Restart must put timeScale back to 1, or the reloaded stage would start frozen.
		Assert.Equal(1, Time.timeScale);

		// The reloaded stage has a new HUD, so it is looked up again before its buttons are used.
		hud = Achar<HUD>();
		Engine.Run(1);
		Clicar(hud.bot_areaHome);
		Clicar(hud.bot_exit);
		Engine.Run(0.6f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
