using UnityEngine;

/// <summary>
/// The host's part: builds in code the scenes that Unity would load (menu, selecaoFases, creditos,
/// tutorial, FASE_1 to FASE_10 and Final), with the objects, names, tags and field values the scripts read, and blank placeholders for
/// the art.
/// </summary>
public static class Cenas
{
	public static void Registrar()
	{
		Engine.scenes["menu"] = () => Menu();
		Engine.scenes["selecaoFases"] = () => SelecaoFases();
		Engine.scenes["creditos"] = Creditos;
		Engine.scenes["tutorial"] = Tutorial;
		Engine.scenes["Final"] = Final;
		for (int n = 1; n <= 10; n++)
		{
			int fase = n;
			Engine.scenes["FASE_" + n] = () => Fase(fase);
		}
	}

	public static Texture2D Tex(string nome, int w = 64, int h = 64)
	{
		var t = new Texture2D(w, h);
		t.name = nome;
		return t;
	}

	public static T Novo<T>(string nome, string tag = "Untagged") where T : Component
	{
		var g = new GameObject(nome);
		g.tag = tag;
		return g.AddComponent<T>();
	}

	public static AudioSource Som(GameObject g, string clip)
	{
		var a = g.AddComponent<AudioSource>();
		a.clip = new AudioClip(clip);
		return a;
	}

	public static Vector2 Centro(Rect r)
	{
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static GameObject Prefab(string nome)
	{
		GameObject p = Engine.Prefab(nome);
		p.AddComponent<ParticleEmitter>();
		return p;
	}

	public static loading Loading()
	{
		var l = Novo<loading>("[LOADING]");
		l.guiLoading = Tex("loading", 320, 480);
		l.guiLoading_PT = Tex("loading_PT", 320, 480);
		return l;
	}

	static GameObject Musica()
	{
		GameObject b = Engine.Prefab("BGM");
		Som(b, "musica");
		return b;
	}

	static GUIText Titulo()
	{
		return Novo<GUIText>("Titulo");
	}

	public static Menu Menu()
	{
		Loading();
		var m = Novo<Menu>("Menu");
		Som(m.gameObject, "musica");
		m.titulo = Titulo();
		m.BGM = Musica();
		m.bgProfile_EN = Tex("perfil_EN");
		m.bgProfile_PT = Tex("perfil_PT");
		m.bgBlog_EN = Tex("blog_EN");
		m.bgBlog_PT = Tex("blog_PT");
		var rects = new[] {
			new Rect(10, 10, 52, 52), new Rect(100, 200, 120, 40), new Rect(100, 250, 120, 40), new Rect(100, 300, 120, 40),
			new Rect(200, 420, 40, 30), new Rect(250, 420, 40, 30), new Rect(10, 420, 52, 52), new Rect(20, 100, 280, 200),
			new Rect(20, 100, 280, 200), new Rect(60, 240, 80, 40), new Rect(180, 240, 80, 40) };
		m.botao = new Menu.CustomBotao[rects.Length];
		for (int i = 0; i < rects.Length; i++)
		{
			m.botao[i] = new Menu.CustomBotao();
			m.botao[i].finalRect = rects[i];
			m.botao[i].inicialRect = new Rect(-200, rects[i].y, rects[i].width, rects[i].height);
			m.botao[i].delay = i * 0.05f;
			m.botao[i].tempo = 0.5f;
			m.botao[i].sfx = new AudioClip("click");
		}
		return m;
	}

	public static SelecaoFases SelecaoFases()
	{
		Loading();
		var s = Novo<SelecaoFases>("SelecaoFases");
		Som(s.gameObject, "musica");
		s.titulo = Titulo();
		s.BGM = Musica();
		s.sfxClick = new AudioClip("click");
		s.botoesSelecao = new SelecaoFases.selecaoBot[11];
		for (int i = 0; i < 11; i++) s.botoesSelecao[i] = new SelecaoFases.selecaoBot();
		s.deslocY = 32;
		s.ticadoOn = Tex("ticadoOn", 20, 20);
		s.ticadoOff = Tex("ticadoOff", 20, 20);
		s.texStar = new[] { Tex("estrela1"), Tex("estrela2"), Tex("estrela3") };
		s.texStarPostit = new[] { Tex("postit0"), Tex("postit1"), Tex("postit2"), Tex("postit3") };
		s.bgPopUP_Black = Tex("fundoPreto", 320, 480);
		s.popupBG = Tex("popup", 320, 480);
		s.popupBG_PT = Tex("popup_PT", 320, 480);
		s.posicaoScore = new Rect(150, 150, 120, 30);
		s.scoreDeslocamentoY = 30;
		s.botaoPopup_ok = new Rect(60, 410, 48, 48);
		s.botaoPopup_cancel = new Rect(210, 410, 48, 48);
		s.areaTitulo = new Rect(40, 100, 240, 30);
		return s;
	}

	static void Creditos()
	{
		Loading();
		var c = Novo<Creditos>("Creditos");
		c.gameObject.AddComponent<AudioSource>();
		c.titulo = Titulo();
		c.imagem = Novo<GUITexture>("Imagem");
		c.creditosEN = Tex("creditos_EN", 320, 480);
		c.creditosPT = Tex("creditos_PT", 320, 480);
		c.botao = new[] { new Creditos.CustomBotao() };
		c.botao[0].finalRect = new Rect(10, 420, 52, 52);
		c.botao[0].sfx = new AudioClip("click");
	}

	static void Tutorial()
	{
		Loading();
		var t = Novo<TutorialNew>("Tutorial");
		t.gameObject.AddComponent<AudioSource>();
		t.slides = new GameObject("Slides");
		for (int i = 0; i < 3; i++) new GameObject("Slide" + i).transform.parent = t.slides.transform;
		var rects = new[] { new Rect(120, 420, 80, 40), new Rect(0, 0, 0, 0), new Rect(250, 200, 60, 60), new Rect(10, 200, 60, 60) };
		t.botao = new TutorialNew.CustomBotao[rects.Length];
		for (int i = 0; i < rects.Length; i++)
		{
			t.botao[i] = new TutorialNew.CustomBotao();
			t.botao[i].finalRect = rects[i];
			t.botao[i].tempo = 0.3f;
			t.botao[i].sfx = new AudioClip("click");
		}
		var tela = Novo<GUITexture>("Tela").gameObject.AddComponent<TrocarTexturaTutorial>();
		tela.tela_EN = Tex("tela_EN", 320, 480);
		tela.tela_PT = Tex("tela_PT", 320, 480);
	}

	static void Final()
	{
		Loading();
		var s = Novo<SlideShow>("SlideShow");
		s.botaoSkip = new Rect(220, 420, 80, 40);
		s.labelBotaoSkip = "SKIP";
		s.loadCena = "menu";
	}

	public static CronometroHUD Relogio()
	{
		var crono = Novo<CronometroHUD>("CronometroHUD");
		crono.clockRect = new Rect(128, 10, 64, 64);
		crono.relogio = new CronometroHUD.cronometro();
		crono.relogio.fatiaDir = Tex("fatiaDir");
		crono.relogio.fatiaEsq = Tex("fatiaEsq");
		crono.relogio.fundo = Tex("fundoRelogio");
		crono.relogio.mascaraDireita = Tex("mascaraDireita");
		crono.relogio.brilho = Tex("brilho");
		crono.relogio.contorno = Tex("contorno");
		return crono;
	}

	/// <summary>Where the level list puts row i's button, in GUI coordinates.</summary>
	public static Vector2 Linha(SelecaoFases s, int i)
	{
		return new Vector2(s.botoesSelecao[0].posicao.x + 100, s.botoesSelecao[0].posicao.y + i * s.deslocY + 10);
	}

	public static PlayerControl Fase(int n)
	{
		Loading();
		var cam = Novo<Camera>("Main Camera", "MainCamera");
		cam.transform.localPosition = new Vector3(0, 8, -6);

		var player = Novo<CharacterController>("Player", "Player").gameObject;
		var p = player.AddComponent<PlayerControl>();
		p.playerAnim = player.AddComponent<Animation>();
		p.playerAudio = Som(player, "correndo");
		p.sfx_pulando = new AudioClip("pulando");
		p.sfx_impulso = new AudioClip("impulso");
		p.sfx_restoreImpulso = new AudioClip("restoreImpulso");
		p.damageParticula = Prefab("Dano");
		p.damageParticulaCachorro = Prefab("DanoCachorro");
		p.damageParticulaAgua = Prefab("DanoAgua");
		p.ParticulaBrilhoItemPego = Prefab("Brilho");
		p.ParticulaBuracoPoeira = Prefab("Poeira");
		p.posCameraOffset = new Vector3(0, 12, -2);

		var dados = Novo<DadosIngame>("DadosIngame");
		dados.IDFase = n;
		dados.gameObject.AddComponent<AudioSource>();

		var hud = Novo<HUD>("HUD");
		hud.moveControl_back_pos = new Vector2(10, 350);
		hud.moveControl_back = Tex("controle", 112, 112);
		hud.moveControl_bot = Tex("botaoControle", 48, 48);
		hud.botPulo_Press = Tex("puloPress");
		hud.botAndar_Press = Tex("andarPress");
		hud.HUD_BG = Tex("hud", 320, 480);
		hud.HUD_BG_PT = Tex("hud_PT", 320, 480);
		hud.pause_BG = Tex("pausa", 320, 480);
		hud.pause_BG_PT = Tex("pausa_PT", 320, 480);
		hud.HUD_progress = Tex("energia", 102, 12);
		hud.HUD_progressBG = Tex("energiaFundo", 102, 12);
		hud.pause_soundON = Tex("somOn");
		hud.pause_soundOFF = Tex("somOff");
		hud.HUD_areaProgress = new Rect(10, 60, 102, 12);
		hud.areaFase = new Rect(10, 10, 64, 41);
		hud.bot_areaHome = new Rect(270, 10, 40, 40);
		hud.bot_sound = hud.GUI_sound = new Rect(130, 150, 60, 60);
		hud.bot_restart = new Rect(40, 250, 60, 60);
		hud.bot_exit = new Rect(130, 250, 60, 60);
		hud.bot_back = new Rect(220, 250, 60, 60);
		hud.sfx_click = new AudioClip("click");
		hud.SFX_derrota = new AudioClip("derrota");
		hud.SFX_vitoria = new AudioClip("vitoria");

		Relogio();

		var stats = Novo<Stats>("Stats");
		stats.popupBG = Tex("resultado", 320, 480);
		stats.popupBG_PT = Tex("resultado_PT", 320, 480);
		stats.gameoverBG = Tex("gameover", 320, 480);
		stats.gameoverBG_PT = Tex("gameover_PT", 320, 480);
		stats.texStar = new[] { Tex("estrela1"), Tex("estrela2"), Tex("estrela3") };
		stats.posDados = new Vector2(150, 150);
		stats.deslocamento = 40;
		stats.areaBotNextLevel = new Rect(200, 400, 100, 50);
		stats.botaoPopup_ok = new Rect(40, 400, 100, 50);
		stats.botaoPopup_cancel = new Rect(180, 400, 100, 50);

		for (int i = 1; i <= 3; i++)
		{
			var cel = Novo<BoxCollider>("Celular" + i, "celular");
			cel.transform.position = new Vector3(0, 0, 5 * i);
			Som(cel.gameObject, "celular");
		}
		var fim = Novo<BoxCollider>("Chegada", "Finish");
		fim.transform.position = new Vector3(0, 0, 25);
		return p;
	}
}
