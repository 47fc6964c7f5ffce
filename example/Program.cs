using System;
using System.Linq;
using UnityEngine;

// The start: plays the game as a user would, from the menu through stage 1 to its results, on the scenes
// that Cenas builds in Unity's place, and prints what each screen shows.
public static class Program
{
	static void Tela()
	{
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (Shown s in Engine.screen)
			if (s.kind != "DrawTexture" && s.kind != "GUITexture" && !string.IsNullOrEmpty(s.text))
				Console.WriteLine("   " + s);
	}

	static void Clicar(Vector2 p)
	{
		Engine.Click(p.x, p.y);
	}

	static void Corredor()
	{
		var p = (PlayerControl)UnityEngine.Object.FindObjectOfType(typeof(PlayerControl));
		var d = (DadosIngame)UnityEngine.Object.FindObjectOfType(typeof(DadosIngame));
		Console.WriteLine("   runner at " + p.transform.position + ", status " + p.status + ", energy " + p.energy + ", phones " + d.celulares);
	}

	public static void Main()
	{
		Cenas.Registrar();
		Application.LoadLevel("menu");
		Engine.Step();
		Engine.Run(1.5f);
		Tela();
		var menu = (Menu)UnityEngine.Object.FindObjectOfType(typeof(Menu));
		Clicar(Cenas.Centro(menu.botao[1].finalRect));
		Engine.Run(1.5f);
		Tela();

		var selecao = (SelecaoFases)UnityEngine.Object.FindObjectOfType(typeof(SelecaoFases));
		Clicar(Cenas.Linha(selecao, 1));
		Tela();
		Clicar(Cenas.Centro(selecao.botaoPopup_ok));
		Engine.Run(3);
		Tela();

		Engine.Press(KeyCode.W);
		Engine.Run(1);
		Engine.Release(KeyCode.W);
		Corredor();
		Engine.Press(KeyCode.Space);
		Engine.Step();
		Engine.Run(0.2f);
		Corredor();
		Engine.Run(1.5f);
		Corredor();
		Tela();

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectsWithTag("celular")[0].collider);
		Engine.Step();
		Corredor();
		Tela();
		player.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Finish").collider);
		Engine.Run(4);
		Tela();

		var stats = (Stats)UnityEngine.Object.FindObjectOfType(typeof(Stats));
		Clicar(Cenas.Centro(stats.areaBotNextLevel));
		Engine.Run(1);
		Tela();
		foreach (string k in new[] { "fase_1", "fase_1_celulares", "fase_1_totalCelulares", "fase_1_chave", "fase_1_tempo", "fase_1_pontos", "fase_1_melhorTempo", "fase_1_melhorPonto", "fase_1_estrela" })
			Console.WriteLine("   " + k + " = " + PlayerPrefs.GetInt(k, 0));
		Console.WriteLine("   stage 2 open: " + (PlayerPrefs.GetInt("fase_2", 0) == 1));
	}
}
