/*
 * Opens the credits from the menu in English and in Portuguese, checks the title text and credits
 * image for that language, then clicks back to return to the menu.
 */
using UnityEngine;
using Xunit;

public class CreditosTests : Teste
{
	[Theory]
	[InlineData(0, "Credits", "creditos_EN")]
	[InlineData(1, "Créditos", "creditos_PT")]
	public void Credits_title_and_image_follow_the_language_and_back_loads_the_menu(int lingua, string titulo, string imagem)
	{
		DadosIngame.lingua = lingua;
		Carregar("menu");
		Engine.Run(1.5f);
		Clicar(Achar<Menu>().botao[2].finalRect);
		Engine.Run(2);
		Creditos c = Achar<Creditos>();
		Assert.Contains(titulo, Textos());
		Assert.NotNull(Desenho(imagem));

		Clicar(c.botao[0].finalRect);
		Engine.Run(0.6f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
