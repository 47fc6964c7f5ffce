/*
 * Shows the level selection screen: a rotated column of level names with checkmarks and stars, and
 * a popup with the stored stats and OK and cancel buttons for the chosen level. Awake loads
 * per-level progress from PlayerPrefs into botoesSelecao, and OnGUI reads it and writes it back
 * before a level opens. popupAtivo switches between the list (0) and the popup (1), and clicks
 * count only once the loading screen reports botoesLiberados. The chosen index goes into the
 * static faseEscolhida and picks the scene to load.
 */
using System;
using UnityEngine;

public class SelecaoFases : MonoBehaviour
{
	[Serializable]
	public class selecaoBot
	{
		public string nomesFases = "vazio";

		public GUIStyle estilo;

		/// <summary>
		/// Only entry 0's x and y are used, as the origin of the whole list; each entry's width and
		/// height size its own label and button.
		/// </summary>
		public Rect posicao = new Rect(19f, 33f, 228f, 24f);

		public bool habilitada;

		public int celulares;

		public int chave;

		public int pontos;

		public int melhorPonto;

		public int totalCel;

		public int estrela;

		public float tempo;

		public float melhorTempo;
	}

	public GUIText titulo;

	public selecaoBot[] botoesSelecao;

	public AudioClip sfxClick;

	public float rotacaoBotoes;

	/// <summary>
	/// Row i sits at entry 0's position plus i times deslocX and deslocY.
	/// </summary>
	public float deslocX;

	public float deslocY;

	public Texture2D ticadoOn;

	public Texture2D ticadoOff;

	/// <summary>
	/// Indexed by estrela minus one, so star counts 1 to 3 map to entries 0 to 2.
	/// </summary>
	public Texture2D[] texStar = new Texture2D[3];

	/// <summary>
	/// Indexed by estrela directly, 0 to 3, in the popup.
	/// </summary>
	public Texture2D[] texStarPostit = new Texture2D[4];

	public float offsetStar;

	private Matrix4x4 botoesOriginal;

	public GUIStyle tituloEstilo;

	public Rect areaTitulo;

	private int popupAtivo;

	public Texture2D bgPopUP_Black;

	public Texture2D popupBG;

	public Texture2D popupBG_PT;

	public float rotacaoBotoesPopup;

	public Rect posicaoScore;

	public float scoreDeslocamentoY = 2f;

	public Rect botaoPopup_ok = new Rect(0f, 0f, 48f, 48f);

	public Rect botaoPopup_cancel = new Rect(0f, 0f, 48f, 48f);

	public GUIStyle botaoPopup_ok_estilo;

	public GUIStyle botaoPopup_cancel_estilo;

	public GUIStyle estiloStats;

	public Texture2D resetBG;

	public float rotacaoBotoesReset;

	public Rect botaoReset_ok = new Rect(0f, 0f, 48f, 48f);

	public Rect botaoReset_cancel = new Rect(0f, 0f, 48f, 48f);

	private loading telaLoading;

	public GameObject BGM;

	/// <summary>
	/// Static, so the value stays set after this object is destroyed by a scene load.
	/// </summary>
	public static int faseEscolhida = 0;

	private void Awake()
	{
		// The music object is looked up by name and created only when missing, then kept across
		// scene loads, so coming back to this screen does not start a second copy.
		if (!GameObject.Find("[BGM-forever]"))
		{
			GameObject _BGM = (GameObject)Instantiate(BGM);
			_BGM.name = "[BGM-forever]";
			DontDestroyOnLoad(_BGM);
		}
		carregarBD();
		telaLoading = (loading)GameObject.Find("[LOADING]").GetComponent(typeof(loading));
		telaLoading.fadeOutLoading();
		// lingua 0 selects English names; any other value selects Portuguese and the Portuguese
		// popup background. Entries 0 to 10 are written, so the array needs at least eleven.
		if (DadosIngame.lingua == 0)
		{
			titulo.text = "Level Selection";
			botoesSelecao[0].nomesFases = "Get started...";
			botoesSelecao[1].nomesFases = "Get to the office";
			botoesSelecao[2].nomesFases = "Meeting with client";
			botoesSelecao[3].nomesFases = "Get documents";
			botoesSelecao[4].nomesFases = "Back to office";
			botoesSelecao[5].nomesFases = "Business lunch";
			botoesSelecao[6].nomesFases = "Presentation";
			botoesSelecao[7].nomesFases = "Order of the boss";
			botoesSelecao[8].nomesFases = "Report writing";
			botoesSelecao[9].nomesFases = "Home sweet home";
			botoesSelecao[10].nomesFases = "The date";
		}
		else
		{
			titulo.text = "Seleção de fases";
			botoesSelecao[0].nomesFases = "Iniciando...";
			botoesSelecao[1].nomesFases = "Ao Trabalho";
			botoesSelecao[2].nomesFases = "Reunião";
			botoesSelecao[3].nomesFases = "Buscar documentos";
			botoesSelecao[4].nomesFases = "Voltar ao escritório";
			botoesSelecao[5].nomesFases = "Almoço de negócios";
			botoesSelecao[6].nomesFases = "Apresentação";
			botoesSelecao[7].nomesFases = "Encomenda do chefe";
			botoesSelecao[8].nomesFases = "Redigir relatório";
			botoesSelecao[9].nomesFases = "Lar doce lar";
			botoesSelecao[10].nomesFases = "O encontro";
			popupBG = popupBG_PT;
		}
		// Entries 0 and 1 are always playable whatever was stored; entry 0 is never read from
		// PlayerPrefs.
		botoesSelecao[0].habilitada = true;
		botoesSelecao[1].habilitada = true;
	}

	private void carregarBD()
	{
		// Keys are "fase_" plus the index and a suffix, read from index 1 up; missing keys default
		// to 0, so untouched levels read as locked with zero stats.
		for (int i = 1; i < botoesSelecao.Length; i++)
		{
			botoesSelecao[i].habilitada = PlayerPrefs.GetInt("fase_" + i, 0) != 0;
			botoesSelecao[i].celulares = PlayerPrefs.GetInt("fase_" + i + "_celulares", 0);
			botoesSelecao[i].totalCel = PlayerPrefs.GetInt("fase_" + i + "_totalCelulares", 0);
			botoesSelecao[i].chave = PlayerPrefs.GetInt("fase_" + i + "_chave", 0);
			// Times are stored as whole numbers and read back into floats.
			botoesSelecao[i].tempo = PlayerPrefs.GetInt("fase_" + i + "_tempo", 0);
			botoesSelecao[i].pontos = PlayerPrefs.GetInt("fase_" + i + "_pontos", 0);
			botoesSelecao[i].melhorTempo = PlayerPrefs.GetInt("fase_" + i + "_melhorTempo", 0);
			botoesSelecao[i].melhorPonto = PlayerPrefs.GetInt("fase_" + i + "_melhorPonto", 0);
			botoesSelecao[i].estrela = PlayerPrefs.GetInt("fase_" + i + "_estrela", 0);
		}
	}

	private void salvarBD()
	{
		for (int i = 1; i < botoesSelecao.Length; i++)
		{
			PlayerPrefs.SetInt("fase_" + i, botoesSelecao[i].habilitada ? 1 : 0);
			PlayerPrefs.SetInt("fase_" + i + "_celulares", botoesSelecao[i].celulares);
			PlayerPrefs.SetInt("fase_" + i + "_totalCelulares", botoesSelecao[i].totalCel);
			PlayerPrefs.SetInt("fase_" + i + "_chave", botoesSelecao[i].chave);
			// Times are rounded up on save, e.g. 12.3 becomes 13.
			PlayerPrefs.SetInt("fase_" + i + "_tempo", Mathf.CeilToInt(botoesSelecao[i].tempo));
			PlayerPrefs.SetInt("fase_" + i + "_pontos", botoesSelecao[i].pontos);
			PlayerPrefs.SetInt("fase_" + i + "_melhorTempo", Mathf.CeilToInt(botoesSelecao[i].melhorTempo));
			PlayerPrefs.SetInt("fase_" + i + "_melhorPonto", botoesSelecao[i].melhorPonto);
			PlayerPrefs.SetInt("fase_" + i + "_estrela", botoesSelecao[i].estrela);
		}
	}

	private void OnGUI()
	{
		// The unrotated matrix is saved so later drawing can undo the rotation set on the next
		// line.
		botoesOriginal = GUI.matrix;
		GUIUtility.RotateAroundPivot(rotacaoBotoes, new Vector2(botoesSelecao[0].posicao.x, botoesSelecao[0].posicao.y));
		for (int i = 0; i < botoesSelecao.Length; i++)
		{
			// Entry 0 gets no checkmark; other rows show one 24 pixels left of the name, dimmed to
			// 0.12 alpha when locked.
			if (i > 0)
			{
				if (!botoesSelecao[i].habilitada)
				{
					GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.12f);
					GUI.DrawTexture(new Rect(botoesSelecao[0].posicao.x + i * deslocX - 24f, botoesSelecao[0].posicao.y + i * deslocY, ticadoOff.width, ticadoOff.height), ticadoOff);
				}
				else
				{
					GUI.color = Color.white;
					GUI.DrawTexture(new Rect(botoesSelecao[0].posicao.x + i * deslocX - 24f, botoesSelecao[0].posicao.y + i * deslocY, ticadoOn.width, ticadoOn.height), ticadoOn);
				}
			}
			GUI.Label(new Rect(botoesSelecao[0].posicao.x + i * deslocX, botoesSelecao[0].posicao.y + i * deslocY, botoesSelecao[i].posicao.width, botoesSelecao[i].posicao.height), botoesSelecao[i].nomesFases, botoesSelecao[i].estilo);
		}
		GUI.color = Color.white;
		if (popupAtivo == 0)
		{
			for (int j = 0; j < botoesSelecao.Length; j++)
			{
				// Locked levels get no star and no button, and no row is clickable until the
				// loading screen frees the buttons.
				if (!botoesSelecao[j].habilitada || !telaLoading.botoesLiberados)
				{
					continue;
				}
				if (botoesSelecao[j].estrela >= 1)
				{
					GUI.DrawTexture(new Rect(botoesSelecao[0].posicao.x + j * deslocX - 64f, botoesSelecao[0].posicao.y + j * deslocY, texStar[0].width, texStar[0].height), texStar[botoesSelecao[j].estrela - 1]);
				}
				// An invisible button over each name, slightly taller than the label; picking one
				// saves progress and opens the popup for that index.
				if (GUI.RepeatButton(new Rect(botoesSelecao[0].posicao.x + j * deslocX, botoesSelecao[0].posicao.y - 2f + j * deslocY, botoesSelecao[j].posicao.width, botoesSelecao[j].posicao.height + 6f), string.Empty, botoesSelecao[0].estilo))
				{
					faseEscolhida = j;
					base.audio.PlayOneShot(sfxClick);
					salvarBD();
					popupAtivo = 1;
				}
			}
			// Restores the unrotated matrix; when a click just opened the popup, the popup branch
			// below still runs in this same call.
			GUI.matrix = botoesOriginal;
		}
		if (popupAtivo == 1)
		{
			GUI.matrix = botoesOriginal;
			GUI.DrawTexture(new Rect(0f, 0f, bgPopUP_Black.width, bgPopUP_Black.height), bgPopUP_Black);
			GUI.DrawTexture(new Rect(0f, 0f, popupBG.width, popupBG.height), popupBG);
			GUIUtility.RotateAroundPivot(rotacaoBotoesPopup, new Vector2(botoesSelecao[0].posicao.x, botoesSelecao[0].posicao.y));
			// Entry 0 has no stored stats, so dashes fill the six rows.
			if (faseEscolhida == 0)
			{
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 0f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), "-/-", estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 1f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), "-", estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 2f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), "-", estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 3f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), "-", estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 5f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), "-", estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 6f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), "-", estiloStats);
			}
			else
			{
				// The star note is drawn from texStarPostit at the entry's estrela.
				GUI.DrawTexture(new Rect((posicaoScore.x + texStarPostit[1].width) / 2f + 170f, 135f, texStarPostit[1].width, texStarPostit[1].height), texStarPostit[botoesSelecao[faseEscolhida].estrela]);
				// Rows 0 to 3 show celulares over totalCel, chave, tempo and pontos; row 4 stays
				// blank and rows 5 and 6 show melhorTempo and melhorPonto.
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 0f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), string.Empty + botoesSelecao[faseEscolhida].celulares + "/" + botoesSelecao[faseEscolhida].totalCel, estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 1f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), string.Empty + botoesSelecao[faseEscolhida].chave, estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 2f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), string.Empty + HUD.FormatTime(botoesSelecao[faseEscolhida].tempo), estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 3f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), string.Empty + botoesSelecao[faseEscolhida].pontos, estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 5f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), string.Empty + HUD.FormatTime(botoesSelecao[faseEscolhida].melhorTempo), estiloStats);
				GUI.Label(new Rect(posicaoScore.x, posicaoScore.y + 6f * scoreDeslocamentoY, posicaoScore.width, posicaoScore.height), string.Empty + botoesSelecao[faseEscolhida].melhorPonto, estiloStats);
			}
			if (GUI.RepeatButton(botaoPopup_ok, string.Empty, GUIStyle.none) && telaLoading.botoesLiberados)
			{
				base.audio.PlayOneShot(sfxClick);
				// Entry 0 loads "tutorial" and saves progress again; any other index loads "FASE_"
				// plus the index, e.g. 3 loads "FASE_3".
				switch (faseEscolhida)
				{
				case 0:
					telaLoading.callLoading("tutorial");
					salvarBD();
					break;
				case 1:
					telaLoading.callLoading("FASE_1");
					break;
				default:
					telaLoading.callLoading("FASE_" + faseEscolhida);
					break;
				}
			}
			// Cancel only closes the popup; progress was already saved when the level was picked.
			if (GUI.RepeatButton(botaoPopup_cancel, string.Empty, GUIStyle.none) && telaLoading.botoesLiberados)
			{
				base.audio.PlayOneShot(sfxClick);
				popupAtivo = 0;
			}
			GUI.Label(areaTitulo, botoesSelecao[faseEscolhida].nomesFases, tituloEstilo);
			GUI.matrix = botoesOriginal;
		}
	}
}
