/*
 * Shows the end-of-level results. When the shared DadosIngame object reports the level complete,
 * it stops play and computes score, best time, best score and stars. It then writes them to
 * PlayerPrefs and unlocks the next level. OnGUI steps through habilitado: at 0 it waits, at 1 it
 * starts staggered iTween count-ups that the anim_ callbacks write into dadosFaseAnim, and from 2
 * on it keeps drawing the popup. A gameover state takes precedence and offers a retry or level
 * select instead.
 */
using UnityEngine;

public class Stats : MonoBehaviour
{
	public GUIStyle estiloStats;
	public Texture2D popupBG;
	public Texture2D popupBG_PT;
	public Texture2D gameoverBG;
	public Texture2D gameoverBG_PT;
	public Rect areaBotNextLevel;
	public GUIStyle estiloNextLevel;
	public Rect botaoPopup_ok;
	public Rect botaoPopup_cancel;

	public int habilitado=0;
	private Matrix4x4 botoesOriginal;

	public float animValueStar;
	/// <summary>
	/// Last star count seen by OnGUI; a change starts the star pop tween.
	/// </summary>
	private float TestrelaAtual = 0;

	[System.Serializable]
	public class selecaoBot
	{
		public int celulares = 0;
		public int chave = 0;
		public int pontos = 0;
		public int melhorPonto = 0; 
		public int totalCel = 0;
		public int estrela = 0;

		public float tempo = 0;
		public float melhorTempo = 0;
	}
	public Texture2D[] texStar;
	public Vector2 posDados;
	private float velocidadeDados = 2;
	public float deslocamento = 2;

	public selecaoBot dadosFase;
	/// <summary>
	/// Holds the values shown during the count-up, while dadosFase holds the final figures.
	/// </summary>
	public selecaoBot dadosFaseAnim;

	private loading telaLoading;
	private DadosIngame BDLocal;

	/// <summary>
	/// Each anim_ callback copies a tweened value into dadosFaseAnim, except anim_estrela, which
	/// sets the star's extra size.
	/// </summary>
	void anim_celulares(int valor)
	{
		dadosFaseAnim.celulares = valor;
	}

	void anim_chave(int valor)
	{
		dadosFaseAnim.chave = valor;
	}

	void anim_tempo(int valor)
	{
		dadosFaseAnim.tempo = valor;
	}

	void anim_pontos(int valor)
	{
		dadosFaseAnim.pontos = valor;
	}

	void anim_melhorTempo(int valor)
	{
		dadosFaseAnim.melhorTempo = valor;
	}

	void anim_melhorPonto(int valor)
	{
		dadosFaseAnim.melhorPonto = valor;
	}

	void anim_estrela(int valor)
	{
		animValueStar = valor;
	}

	void Awake()
	{
		BDLocal = (DadosIngame) FindObjectOfType(typeof(DadosIngame));
		telaLoading = (loading) GameObject.Find("[LOADING]").GetComponent(typeof(loading));

		// Popup e botoes idiomas
		if(DadosIngame.lingua == 1)
		{
			popupBG = popupBG_PT;
			gameoverBG = gameoverBG_PT;
		}

		// tabela do BD
		GameObject[] go = GameObject.FindGameObjectsWithTag("celular");
		dadosFase.totalCel = go.Length;
		// Best values are keyed by level id; for example, level 3 reads fase_3_melhorTempo, and a
		// missing key gives 0.
		dadosFase.melhorTempo = PlayerPrefs.GetInt("fase_"+BDLocal.IDFase+"_melhorTempo",0);
		dadosFase.melhorPonto = PlayerPrefs.GetInt("fase_"+BDLocal.IDFase+"_melhorPonto",0);
	}

	void salvarBD()
	{
		dadosFase.celulares = BDLocal.celulares;
		dadosFase.chave = BDLocal.chave;
		dadosFase.tempo = BDLocal.tempo;

		// Example: 10 phones and 1 key score 10*33 + 350 = 680.
		dadosFase.pontos = ( dadosFase.celulares * 33 ) +(BDLocal.chave * 350);

		// A best time of 0 or less means none is stored yet, so any time replaces it.
		if(dadosFase.tempo < dadosFase.melhorTempo || dadosFase.melhorTempo <= 0)
		{
			dadosFase.melhorTempo = dadosFase.tempo;
		}

		if(dadosFase.pontos > dadosFase.melhorPonto)
		{
			dadosFase.melhorPonto = dadosFase.pontos;
		}
		
		dadosFase.estrela = 0;
		// Example with 10 phones in total: 6 gives one star, 8 gives two, and three stars need all
		// 10 plus at least one key.
		if(dadosFase.celulares >= (dadosFase.totalCel * 0.6f)) dadosFase.estrela = 1;
		if(dadosFase.celulares >= (dadosFase.totalCel * 0.8f)) dadosFase.estrela = 2;
		if(dadosFase.celulares >= dadosFase.totalCel && BDLocal.chave >= 1) dadosFase.estrela = 3;

		// Setting the key fase_<id> to 1 marks the level as available; the next level gets the
		// same mark below.
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase,1);
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_celulares",dadosFase.celulares);
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_totalCelulares",dadosFase.totalCel);
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_chave",dadosFase.chave);
		// Times are stored rounded up to whole seconds.
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_tempo",Mathf.CeilToInt(dadosFase.tempo));
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_pontos",dadosFase.pontos);
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_melhorTempo",Mathf.CeilToInt(dadosFase.melhorTempo));
		PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_melhorPonto",dadosFase.melhorPonto);

		// A weaker replay never lowers the stored star count.
		if(dadosFase.estrela > PlayerPrefs.GetInt("fase_"+BDLocal.IDFase+"_estrela",0))
		{
			PlayerPrefs.SetInt("fase_"+BDLocal.IDFase+"_estrela",dadosFase.estrela);
		}

		//se versao for gratis nao libera FASE 3
		if(DadosIngame.liteVersion && BDLocal.IDFase == 2)
		{
			telaLoading.callLoading("menu");
		}
		else
		{
			PlayerPrefs.SetInt("fase_"+(BDLocal.IDFase+1),1);
		}
	}

	void OnGUI()
	{
		// Gameover returns early, so no saving or results popup happens in that state.
		if(BDLocal.gameover)
		{
			GUI.DrawTexture(new Rect(0,0,gameoverBG.width,gameoverBG.height),gameoverBG);

			// Ok reloads the current level's scene, FASE_ plus its id.
			if(GUI.Button(botaoPopup_ok,"",estiloNextLevel))
			{
				telaLoading.callLoading("FASE_"+BDLocal.IDFase);
			}

			if(GUI.Button(botaoPopup_cancel,"",estiloNextLevel))
			{
				telaLoading.callLoading("selecaoFases");
			}

			return;
		}

		// Runs once: habilitado leaves 0 here and reaches 2 by the end of the same OnGUI call.
		if(BDLocal.faseCompleta && habilitado == 0)
		{
			BDLocal.stopped = true;

			salvarBD();

			habilitado = 1;
		}

		if(habilitado == 1)
		{	
			// Delays that grow in 0.2 s steps make the rows count up one after another, each over
			// velocidadeDados seconds.
			iTween.ValueTo(this.gameObject,iTween.Hash( "from",0, "to",dadosFase.celulares, "delay",0.2f, "time",velocidadeDados,"easetype",iTween.EaseType.easeOutSine, "onupdate","anim_celulares"));
			iTween.ValueTo(this.gameObject,iTween.Hash( "from",0, "to",dadosFase.chave, "delay",0.4f, "time",velocidadeDados,"easetype",iTween.EaseType.easeOutSine, "onupdate","anim_chave"));
			iTween.ValueTo(this.gameObject,iTween.Hash( "from",0, "to",Mathf.CeilToInt(dadosFase.tempo), "delay",0.6f, "time",velocidadeDados,"easetype",iTween.EaseType.easeOutSine, "onupdate","anim_tempo"));
			iTween.ValueTo(this.gameObject,iTween.Hash( "from",0f, "to",dadosFase.pontos, "delay",0.8f, "time",velocidadeDados,"easetype",iTween.EaseType.easeOutSine, "onupdate","anim_pontos"));
			iTween.ValueTo(this.gameObject,iTween.Hash( "from",0f, "to",Mathf.CeilToInt(dadosFase.melhorTempo), "delay",1f, "time",velocidadeDados,"easetype",iTween.EaseType.easeOutSine, "onupdate","anim_melhorTempo"));
			iTween.ValueTo(this.gameObject,iTween.Hash( "from",0, "to",dadosFase.melhorPonto, "delay",1.2f, "time",velocidadeDados,"easetype",iTween.EaseType.easeOutSine, "onupdate","anim_melhorPonto"));

			habilitado = 2;
		}
		
		if(habilitado > 0)
		{
			GUI.DrawTexture(new Rect(0,0,popupBG.width,popupBG.height),popupBG);		
			GUI.Label (new Rect(posDados.x,posDados.y + (deslocamento * 0),120,40),string.Empty+dadosFaseAnim.celulares+"/"+dadosFase.totalCel, estiloStats);		
			GUI.Label (new Rect(posDados.x,posDados.y + (deslocamento * 1),120,40),string.Empty+dadosFaseAnim.chave, estiloStats);		
			GUI.Label (new Rect(posDados.x,posDados.y + (deslocamento * 2),120,40),string.Empty+HUD.FormatTime(dadosFaseAnim.tempo), estiloStats);		
			GUI.Label (new Rect(posDados.x-22,posDados.y +(deslocamento * 3),120,40),string.Empty+ dadosFaseAnim.pontos, estiloStats);		

			// Stars are recomputed every frame with the same thresholds as salvarBD, so the icon
			// matches the saved count.
			dadosFase.estrela = 0;
			if(dadosFase.celulares >= (dadosFase.totalCel * 0.6f)) dadosFase.estrela = 1;
			if(dadosFase.celulares >= (dadosFase.totalCel * 0.8f)) dadosFase.estrela = 2;
			if(dadosFase.celulares >= dadosFase.totalCel && BDLocal.chave >= 1) dadosFase.estrela = 3;

			if(TestrelaAtual != dadosFase.estrela)
			{
				// A change in star count pops the icon, shrinking 50 extra pixels to 0 with a
				// bounce.
				iTween.ValueTo(this.gameObject,iTween.Hash( "from",50f, "to",0f, "speed",48f, "easetype",iTween.EaseType.easeInBounce, "onupdate","anim_estrela"));
			}
			TestrelaAtual = dadosFase.estrela;

			if(dadosFase.estrela >= 1)
			{
				// The texture index is the star count minus one, so two stars draw texStar[1]; the
				// size always follows texStar[0] plus the pop amount.
				GUI.DrawTexture(new Rect(posDados.x+100,posDados.y + (deslocamento * 3) - 4,texStar[0].width + animValueStar,texStar[0].height + animValueStar),texStar[dadosFase.estrela -1]);
			}

			if(GUI.Button(areaBotNextLevel,"",estiloNextLevel))
			{
				// salvarBD runs a second time before loading; level 10 leads to Final, and any
				// other level to the next FASE_ scene.
				salvarBD();

				if(BDLocal.IDFase == 10)
				{
					telaLoading.callLoading("Final");
				}
				else
				{
					telaLoading.callLoading("FASE_"+(BDLocal.IDFase+1));
				}
			}
		}
	}
}
