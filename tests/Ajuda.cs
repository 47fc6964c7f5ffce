using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, the example's scene builders and the game's static settings
/// at their start values.
/// </summary>
public abstract class Teste
{
	protected Teste()
	{
		Engine.Reset();
		Engine.scenes.Clear();
		Cenas.Registrar();
		DadosIngame.lingua = 0;
		DadosIngame.Global_SOUND = 1;
		SelecaoFases.faseEscolhida = 0;
	}

	protected static void Carregar(string cena)
	{
		Application.LoadLevel(cena);
		Engine.Step();
	}

	protected static T Achar<T>() where T : Object
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	protected static void Clicar(Rect r)
	{
		Vector2 p = Cenas.Centro(r);
		Engine.Click(p.x, p.y);
	}

	protected static string[] Textos()
	{
		return Engine.screen.Select(s => s.text).Where(t => !string.IsNullOrEmpty(t)).ToArray();
	}

	protected static Shown Desenho(string textura)
	{
		return Engine.screen.LastOrDefault(s => s.texture && s.texture.name == textura);
	}
}
