/*
 * Tests the tutorial slides, reached from level selection or loaded directly. Arrastar presses the
 * mouse at one point and releases it at another, one frame each, to make a swipe. The tests check
 * that buttons and swipes move one slide at a time, stop at the first and last slides, and that a
 * swipe ending on a button does not press it.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Teste
{
	/// <summary>Clicks, then waits out the button's bounce.</summary>
	static void Tocar(Rect r)
	{
		Clicar(r);
		Engine.Run(1);
	}

	static void Arrastar(float deX, float deY, float paraX, float paraY)
	{
		Engine.MouseDown(deX, deY);
		Engine.Step();
		Engine.MouseUp(paraX, paraY);
		Engine.Step();
	}

	[Fact]
	public void Tutorial_buttons_move_one_slide_within_the_first_and_last_and_play_loads_level_selection()
	{
		Carregar("selecaoFases");
		Engine.Run(1);
		SelecaoFases s = Achar<SelecaoFases>();
		Vector2 linha = Cenas.Linha(s, 0);
		Engine.Click(linha.x, linha.y);
		Clicar(s.botaoPopup_ok);
		Engine.Run(2);
		TutorialNew t = Achar<TutorialNew>();
		Assert.NotNull(Desenho("tela_EN"));
		// botao[3] goes back and botao[2] goes forward. Back on slide 0 does nothing, and three
		// forward clicks stop at the last slide, 2, with the strip at x -2.
		Tocar(t.botao[3].finalRect);
		Assert.Equal(0, t.slideAtual);
		for (int i = 0; i < 3; i++) Tocar(t.botao[2].finalRect);
		Assert.Equal(2, t.slideAtual);
		Assert.Equal(-2, t.slides.transform.position.x, 3);
		Tocar(t.botao[3].finalRect);
		Assert.Equal(1, t.slideAtual);

		Clicar(t.botao[0].finalRect);
		Engine.Run(0.6f);
		Assert.Equal("selecaoFases", Application.loadedLevelName);
	}

	[Fact]
	public void Tutorial_swipes_move_one_slide_within_the_first_and_last_and_press_no_button()
	{
		DadosIngame.lingua = 1;
		Carregar("tutorial");
		Engine.Run(1);
		TutorialNew t = Achar<TutorialNew>();
		Assert.NotNull(Desenho("tela_PT"));
		Arrastar(100, 100, 250, 100);
		// A left-to-right drag on the first slide changes nothing, while a right-to-left drag
		// moves forward to slide 1.
		Assert.Equal(0, t.slideAtual);
		Arrastar(250, 100, 100, 100);
		Arrastar(250, 100, 200, 100);
		// This 50-pixel drag is too short to count as a swipe, so the slide stays at 1.
		Assert.Equal(1, t.slideAtual);
		Vector2 proximo = Cenas.Centro(t.botao[2].finalRect), anterior = Cenas.Centro(t.botao[3].finalRect);
		Arrastar(proximo.x, proximo.y, anterior.x, anterior.y);
		Assert.Equal(2, t.slideAtual);
		Arrastar(250, 100, 100, 100);
		Assert.Equal(2, t.slideAtual);
		Vector2 jogar = Cenas.Centro(t.botao[0].finalRect);
		Arrastar(100, 100, jogar.x, jogar.y);
		// A drag ending on the play button moves back a slide but does not load level selection.
		Assert.Equal(1, t.slideAtual);
		Engine.Run(0.6f);
		Assert.Equal("tutorial", Application.loadedLevelName);

		// A plain click on next still works after the swipes.
		Clicar(t.botao[2].finalRect);
		Engine.Run(2.1f);
		Assert.Equal(2, t.slideAtual);
		Assert.Equal(-2, t.slides.transform.position.x, 3);
	}
}
