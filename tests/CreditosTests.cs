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
		Cenas.Loading();
		var c = Cenas.Novo<Creditos>("Creditos");
		c.gameObject.AddComponent<AudioSource>();
		c.titulo = Cenas.Novo<GUIText>("Titulo");
		c.imagem = Cenas.Novo<GUITexture>("Imagem");
		c.creditosEN = Cenas.Tex("creditos_EN");
		c.creditosPT = Cenas.Tex("creditos_PT");
		c.botao = new[] { new Creditos.CustomBotao { finalRect = new Rect(10, 420, 52, 52) } };
		Engine.Run(1.5f);
		Assert.Contains(titulo, Textos());
		Assert.Equal(imagem, c.imagem.texture.name);

		Clicar(c.botao[0].finalRect);
		Engine.Run(0.6f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
