using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : Teste
{
	static TutorialNew Cena()
	{
		Cenas.Loading();
		var t = Cenas.Novo<TutorialNew>("Tutorial");
		t.gameObject.AddComponent<AudioSource>();
		t.slides = new GameObject("Slides");
		for (int i = 0; i < 3; i++) new GameObject("Slide" + i).transform.parent = t.slides.transform;
		Rect[] r = { new Rect(120, 420, 80, 40), new Rect(0, 0, 0, 0), new Rect(250, 200, 60, 60), new Rect(10, 200, 60, 60) };
		t.botao = r.Select(x => new TutorialNew.CustomBotao { finalRect = x, tempo = 0.3f }).ToArray();
		var tela = Cenas.Novo<GUITexture>("Tela").gameObject.AddComponent<TrocarTexturaTutorial>();
		tela.tela_EN = Cenas.Tex("tela_EN");
		tela.tela_PT = Cenas.Tex("tela_PT");
		Engine.Run(1);
		return t;
	}

	/// <summary>Clicks, then waits out the button's bounce.</summary>
	static void Tocar(Rect r)
	{
		Clicar(r);
		Engine.Run(1);
	}

	[Fact]
	public void Tutorial_buttons_move_one_slide_within_the_first_and_last_and_play_loads_level_selection()
	{
		TutorialNew t = Cena();
		Assert.NotNull(Desenho("tela_EN"));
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
	public void Tutorial_swipes_move_one_slide_within_the_first_and_last()
	{
		DadosIngame.lingua = 1;
		TutorialNew t = Cena();
		Assert.NotNull(Desenho("tela_PT"));
		void Arrastar(float de, float para)
		{
			Engine.MouseDown(de, 100);
			Engine.Step();
			Engine.MouseUp(para, 100);
			Engine.Step();
		}
		Arrastar(100, 250);
		Assert.Equal(0, t.slideAtual);
		Arrastar(250, 100);
		Arrastar(250, 200);
		Assert.Equal(1, t.slideAtual);
		Arrastar(250, 100);
		Arrastar(250, 100);
		Assert.Equal(2, t.slideAtual);
		Arrastar(100, 250);
		Assert.Equal(1, t.slideAtual);
		Engine.Run(2.1f);
		Assert.Equal(-1, t.slides.transform.position.x, 3);
	}
}
