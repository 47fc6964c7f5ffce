/*
 * Tests the end-of-stage results kept by Stats: what a finished run saves to PlayerPrefs, the
 * count-up display, stars and points, best time, and the buttons on the results and game-over
 * screens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultsTests : Teste
{
	/// <summary>Plays the stage for some seconds, picks up phones (and a key), then crosses the finish.</summary>
	static Stats Completar(int fase, int celulares, bool chave = false, float segundos = 1)
	{
		Carregar("FASE_" + fase);
		Engine.Run(segundos);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		GameObject[] cels = GameObject.FindGameObjectsWithTag("celular");
		// cels holds the stage's phones in find order, so celulares must not exceed their number.
		for (int i = 0; i < celulares; i++) player.SendMessage("OnTriggerEnter", cels[i].collider);
		if (chave)
		{
			Collider k = Objeto("chave");
			// A child model is attached because the key pickup destroys it.
			new GameObject("Modelo").transform.parent = k.transform;
			player.SendMessage("OnTriggerEnter", k);
		}
		player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Finish").collider);
		Engine.Step();
		return Achar<Stats>();
	}

	[Fact]
	public void Results_save_the_stage_count_up_and_next_loads_the_next_stage()
	{
		Stats s = Completar(1, 1);
		Assert.Equal(1, PlayerPrefs.GetInt("fase_1", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("fase_1_celulares", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("fase_1_totalCelulares", 0));
		// One phone of three is worth 33 points, and finishing stage 1 unlocks fase_2.
		Assert.Equal(33, PlayerPrefs.GetInt("fase_1_pontos", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("fase_2", 0));
		Assert.Contains("0/3", Textos());
		Engine.Run(3.5f);
		// The display starts at 0/3 and shows 1/3 and 33 only after the 3.5 s count-up.
		Assert.Contains("1/3", Textos());
		Assert.Contains("33", Textos());

		Clicar(s.areaBotNextLevel);
		Engine.Run(0.6f);
		Assert.Equal("FASE_2", Application.loadedLevelName);
	}

	[Fact]
	public void Results_keep_the_best_time_when_a_later_run_is_slower()
	{
		Completar(1, 0, false, 19.5f);
		Completar(1, 0, false, 29.5f);
		// Runs of 19.5 and 29.5 s are saved as 20 and 30; the slower second run updates
		// fase_1_tempo but not melhorTempo.
		Assert.Equal(20, PlayerPrefs.GetInt("fase_1_melhorTempo", 0));
		Assert.Equal(30, PlayerPrefs.GetInt("fase_1_tempo", 0));

		Carregar("selecaoFases");
		Engine.Run(1);
		// Cenas.Linha gives the click point of stage 1's row, and the popup shows both times as
		// mm:ss.
		Vector2 linha = Cenas.Linha(Achar<SelecaoFases>(), 1);
		Engine.Click(linha.x, linha.y);
		Assert.Contains("00:20", Textos());
		Assert.Contains("00:30", Textos());
	}

	[Fact]
	public void Results_give_stars_at_60_80_percent_and_all_phones_with_a_key_and_never_lower_them()
	{
		Completar(1, 1);
		// Of 3 phones, 1 (33%) gives no star, 2 (67%) pass 60% for 1 star and 3 (100%) pass 80%
		// for 2. All 3 plus the key give 3 stars and 3 * 33 + 350 points.
		Assert.Equal(0, PlayerPrefs.GetInt("fase_1_estrela", 0));
		Completar(1, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("fase_1_estrela", 0));
		Completar(1, 3);
		Assert.Equal(2, PlayerPrefs.GetInt("fase_1_estrela", 0));
		Completar(1, 3, true);
		Assert.Equal(3, PlayerPrefs.GetInt("fase_1_estrela", 0));
		Assert.Equal(3 * 33 + 350, PlayerPrefs.GetInt("fase_1_pontos", 0));
		Engine.Run(3.5f);
		Assert.Equal("estrela3", Engine.screen.Last(x => x.texture && x.texture.name.StartsWith("estrela")).texture.name);
		Completar(1, 0);
		// A later run with no phones leaves 3 stars, because stars are never lowered.
		Assert.Equal(3, PlayerPrefs.GetInt("fase_1_estrela", 0));
	}

	[Fact]
	public void Results_of_stage_2_in_the_lite_version_go_to_the_menu_and_leave_stage_3_locked()
	{
		// Stage 2's results go to the menu in this lite version, and fase_3 stays 0.
		Completar(2, 0);
		Engine.Run(0.6f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("fase_2", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("fase_3", 0));
	}

	[Fact]
	public void Results_after_stage_10_lead_to_Final()
	{
		Stats s = Completar(10, 0);
		Clicar(s.areaBotNextLevel);
		Engine.Run(0.6f);
		Assert.Equal("Final", Application.loadedLevelName);
	}

	[Fact]
	public void Results_game_over_screen_retries_the_stage_or_goes_to_level_selection()
	{
		// Zero energy brings game over within one step, which shows the Stats game-over popup.
		Jogar().energy = 0;
		Engine.Step();
		Stats s = Achar<Stats>();
		Assert.NotNull(Desenho("gameover"));
		Clicar(s.botaoPopup_ok);
		Engine.Run(0.6f);
		// Retry reloads FASE_1, destroying the old Stats.
		Assert.False(s);
		Assert.Equal("FASE_1", Application.loadedLevelName);

		Jogar().energy = 0;
		Engine.Step();
		Clicar(Achar<Stats>().botaoPopup_cancel);
		Engine.Run(0.6f);
		Assert.Equal("selecaoFases", Application.loadedLevelName);
	}
}
