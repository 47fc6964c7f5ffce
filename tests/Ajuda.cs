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

	/// <summary>Loads the stage and waits out its first seconds, until the runner answers the keys.</summary>
	protected static PlayerControl Jogar(int fase = 1)
	{
		Carregar("FASE_" + fase);
		Engine.Run(2.5f);
		return Achar<PlayerControl>();
	}

	/// <summary>A collider with the tag and a sound of the tag's name, as obstacles and pickups have.</summary>
	protected static Collider Objeto(string tag)
	{
		var c = Cenas.Novo<BoxCollider>(tag, tag);
		Cenas.Som(c.gameObject, tag);
		return c;
	}

	/// <summary>The stage data and a runner 6 units ahead, as the enemies' zones find them.</summary>
	protected static CharacterController Corredor()
	{
		Cenas.Novo<DadosIngame>("DadosIngame").gameObject.AddComponent<AudioSource>();
		var jogador = Cenas.Novo<CharacterController>("Player", "Player");
		jogador.transform.position = new Vector3(0, 0, 6);
		return jogador;
	}

	/// <summary>Steps until the condition holds, for at most some seconds; tells whether it holds.</summary>
	protected static bool Ate(System.Func<bool> condicao, float segundos)
	{
		for (int i = 0; i < segundos * 60 && !condicao(); i++) Engine.Step();
		return condicao();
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
