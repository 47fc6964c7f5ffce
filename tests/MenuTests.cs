/*
 * Tests the main menu scene. Abrir loads the menu and waits 1.5 s for the buttons to slide into
 * place. The tests then click botao entries by their finalRect and check which scene loads, which
 * texts show in each language, how the profile and blog popups behave, and that repeated loads
 * keep a single BGM object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Teste
{
	static Menu Abrir()
	{
		Carregar("menu");
		Engine.Run(1.5f);
		return Achar<Menu>();
	}

	[Fact]
	public void Menu_buttons_slide_in_then_play_and_credits_load_their_scenes()
	{
		Carregar("menu");
		Engine.Step();
		// Right after loading, PLAY is not drawn yet; it appears only once the buttons have slid
		// in.
		Assert.DoesNotContain("PLAY", Textos());
		Engine.Run(1.5f);
		Menu m = Achar<Menu>();
		// currentRect equals finalRect after 1.5 s, meaning the slide has finished.
		Assert.Equal(m.botao[1].finalRect, m.botao[1].currentRect);
		Assert.Contains("PLAY", Textos());
		Assert.Contains("CREDITS", Textos());
		Clicar(m.botao[1].finalRect);
		Engine.Run(0.6f);
		Assert.Equal("selecaoFases", Application.loadedLevelName);

		Clicar(Abrir().botao[2].finalRect);
		Engine.Run(0.6f);
		Assert.Equal("creditos", Application.loadedLevelName);
	}

	[Fact]
	public void Menu_language_buttons_set_the_language_and_reload_the_menu()
	{
		Menu m = Abrir();
		Assert.Contains("Profile", Textos());
		// botao[4] switches to Portuguese and botao[5] back to English, and each reloads the menu,
		// so Achar is called again to get the new Menu.
		Clicar(m.botao[4].finalRect);
		Engine.Run(2);
		Assert.Equal(1, DadosIngame.lingua);
		Assert.Contains("Perfil", Textos());
		Assert.Contains("JOGAR", Textos());
		Assert.Contains("CRÉDITOS", Textos());

		Clicar(Achar<Menu>().botao[5].finalRect);
		Engine.Run(2);
		Assert.Equal(0, DadosIngame.lingua);
		Assert.Contains("PLAY", Textos());
	}

	[Fact]
	public void Menu_profile_popup_yes_erases_progress_no_keeps_it_blog_closes_and_main_buttons_are_inert()
	{
		PlayerPrefs.SetInt("fase_2", 1);
		Menu m = Abrir();
		Clicar(m.botao[0].finalRect);
		// While the profile popup from botao[0] is open, PLAY is drawn as a Label rather than a
		// Button, and clicking it loads nothing.
		Clicar(m.botao[1].finalRect);
		Engine.Run(0.6f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Contains(Engine.screen, s => s.kind == "Label" && s.text == "PLAY");
		// botao[10] answers no: fase_2 keeps its progress and PLAY becomes a Button again.
		Clicar(m.botao[10].finalRect);
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("fase_2", 0));
		Assert.Contains(Engine.screen, s => s.kind == "Button" && s.text == "PLAY");

		Clicar(m.botao[0].finalRect);
		// botao[9] answers yes and clears fase_2.
		Clicar(m.botao[9].finalRect);
		Assert.Equal(0, PlayerPrefs.GetInt("fase_2", 0));

		Clicar(m.botao[3].finalRect);
		Assert.NotNull(Desenho("blog_EN"));
		// The same botao[9] rect also closes the blog popup opened by botao[3].
		Clicar(m.botao[9].finalRect);
		Engine.Step();
		Assert.Null(Desenho("blog_EN"));
		Assert.Contains(Engine.screen, s => s.kind == "Button" && s.text == "PLAY");
	}

	[Fact]
	public void Menu_keeps_one_BGM_object_however_often_it_loads()
	{
		// Each menu load creates an object tagged BGM; after three loads only one must remain,
		// renamed [BGM-forever].
		Engine.scenes["menu"] = () => Cenas.Menu().BGM.tag = "BGM";
		Abrir();
		Abrir();
		Abrir();
		Assert.Single(GameObject.FindGameObjectsWithTag("BGM"));
		Assert.Equal("[BGM-forever]", GameObject.FindGameObjectWithTag("BGM").name);
	}
}
