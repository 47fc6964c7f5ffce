/*
 * Tests the level selection scene. Abrir loads it and waits a second. Escolher clicks a stage's
 * row through Cenas.Linha, which opens a popup with that stage's saved stats. The popup's ok and
 * cancel rects load the stage or close the popup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelecaoFasesTests : Teste
{
	static SelecaoFases Abrir()
	{
		Carregar("selecaoFases");
		Engine.Run(1);
		return Achar<SelecaoFases>();
	}

	static void Escolher(SelecaoFases s, int linha)
	{
		Vector2 p = Cenas.Linha(s, linha);
		Engine.Click(p.x, p.y);
	}

	[Fact]
	public void Level_selection_shows_a_stages_saved_stats_and_ok_loads_it()
	{
		PlayerPrefs.SetInt("fase_1", 1);
		PlayerPrefs.SetInt("fase_1_celulares", 2);
		PlayerPrefs.SetInt("fase_1_totalCelulares", 3);
		PlayerPrefs.SetInt("fase_1_chave", 1);
		PlayerPrefs.SetInt("fase_1_tempo", 75);
		PlayerPrefs.SetInt("fase_1_pontos", 416);
		PlayerPrefs.SetInt("fase_1_melhorTempo", 70);
		PlayerPrefs.SetInt("fase_1_melhorPonto", 500);
		PlayerPrefs.SetInt("fase_1_estrela", 2);
		SelecaoFases s = Abrir();
		Assert.NotNull(Desenho("estrela2"));
		Escolher(s, 1);
		// Saved seconds are shown as mm:ss, so 75 becomes 01:15 and 70 becomes 01:10.
		foreach (string t in new[] { "2/3", "1", "01:15", "416", "01:10", "500" })
			Assert.Contains(t, Textos());
		Assert.NotNull(Desenho("postit2"));

		Clicar(s.botaoPopup_ok);
		Engine.Run(0.6f);
		Assert.Equal("FASE_1", Application.loadedLevelName);
	}

	[Fact]
	public void Level_selection_shows_dashes_for_the_tutorial_cancel_closes_and_ok_loads_it()
	{
		SelecaoFases s = Abrir();
		Escolher(s, 0);
		Assert.Contains("-/-", Textos());
		// The tutorial has no stats, so the phones show -/- and five other fields show -.
		Assert.Equal(5, Textos().Count(t => t == "-"));
		Clicar(s.botaoPopup_cancel);
		Assert.DoesNotContain("-/-", Textos());

		Escolher(s, 0);
		Clicar(s.botaoPopup_ok);
		Engine.Run(0.6f);
		Assert.Equal("tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void Level_selection_always_opens_the_tutorial_and_stage_1_and_locked_stages_cannot_be_chosen()
	{
		PlayerPrefs.SetInt("fase_1", 0);
		PlayerPrefs.SetInt("fase_2", 1);
		SelecaoFases s = Abrir();
		Assert.Equal(2, Engine.screen.Count(x => x.texture && x.texture.name == "ticadoOn"));
		// Row 3 is still locked, so clicking it opens no popup. Row 2, unlocked by fase_2, opens
		// one and sets faseEscolhida.
		Escolher(s, 3);
		Assert.DoesNotContain("0/0", Textos());
		Escolher(s, 2);
		Assert.Contains("0/0", Textos());
		Assert.Equal(2, SelecaoFases.faseEscolhida);
	}

	[Fact]
	public void Level_selection_names_the_stages_in_Portuguese()
	{
		DadosIngame.lingua = 1;
		Abrir();
		Assert.Contains("Seleção de fases", Textos());
		Assert.Contains("Ao Trabalho", Textos());
		Assert.Contains("O encontro", Textos());
	}
}
