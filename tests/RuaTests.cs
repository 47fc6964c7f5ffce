/*
 * Tests street props and camera helpers in small scenes built by hand. The constructor's jogador,
 * a CharacterController tagged Player, is the collider sent in trigger messages to the manhole,
 * hydrant, taxi and CameraOffset. Other tests check components that set their looks on waking,
 * plus the sound, BGM and lite-version objects.
 */
using UnityEngine;
using Xunit;

public class RuaTests : Teste
{
	readonly Collider jogador;

	public RuaTests()
	{
		jogador = Cenas.Novo<CharacterController>("Player", "Player");
	}

	[Fact]
	public void Props_manhole_opens_and_closes_hydrant_waters_and_taxi_opens_then_Saindo()
	{
		// Global_SOUND 0.5 is expected to become the manhole's audio volume.
		DadosIngame.Global_SOUND = 0.5f;
		var tampa = new GameObject("Tampa").AddComponent<Animation>();
		var bueiro = Cenas.Novo<BueroManager>("Bueiro");
		// The manhole's parent holds the Animation that plays abrir and fechar.
		bueiro.transform.parent = tampa.transform;
		Cenas.Som(bueiro.gameObject, "bueiro");

		var hidrante = Cenas.Novo<HidranteManager>("Hidrante");
		hidrante.emissorParticula = hidrante.gameObject.AddComponent<ParticleEmitter>();
		hidrante.emissorParticula.emit = false;
		hidrante.colisao = hidrante.gameObject.AddComponent<BoxCollider>();
		hidrante.colisao.enabled = false;
		hidrante.som = Cenas.Som(hidrante.gameObject, "agua");

		var taxi = Cenas.Novo<TaxiManager>("Taxi");
		taxi.gameObject.AddComponent<Animation>();
		Cenas.Som(taxi.gameObject, "porta");
		taxi.colisaoPorta = taxi.gameObject.AddComponent<BoxCollider>();
		Engine.Step();

		foreach (Component c in new Component[] { bueiro, hidrante, taxi }) c.SendMessage("OnTriggerEnter", jogador);
		Assert.True(tampa.IsPlaying("abrir"));
		Assert.Equal(0.5f, bueiro.audio.volume);
		Assert.True(hidrante.emissorParticula.emit && hidrante.colisao.enabled);
		Assert.True(taxi.animation.IsPlaying("abrirPorta") && taxi.colisaoPorta.enabled);
		// Sounds are recorded in trigger order: manhole, hydrant, taxi.
		Assert.Equal(new[] { "bueiro", "agua", "porta" }, Engine.sounds);
		Engine.Run(0.7f);
		// After 0.7 s the taxi has moved on from abrirPorta to Saindo.
		Assert.True(taxi.animation.IsPlaying("Saindo"));

		// The hydrant gets no exit message; only the manhole and taxi close.
		bueiro.SendMessage("OnTriggerExit", jogador);
		taxi.SendMessage("OnTriggerExit", jogador);
		Assert.True(tampa.IsPlaying("fechar"));
		Assert.True(taxi.animation.IsPlaying("fecharPorta"));
		Assert.False(taxi.colisaoPorta.enabled);
	}

	[Fact]
	public void Props_CameraOffset_eases_to_the_offset_with_fov_60_and_back_with_44_and_SmoothFollow_closes_in()
	{
		var cam = new GameObject("Camera").AddComponent<Camera>();
		// This starting local position is what the camera returns to, hence the final y of 8.
		cam.transform.localPosition = new Vector3(0, 8, -6);
		var offset = cam.gameObject.AddComponent<CameraOffset>();
		offset.posicaoOffset = new Vector3(0, 12, 0);
		var segue = Cenas.Novo<SmoothFollow>("Segue");
		segue.target = jogador.transform;
		segue.transform.position = new Vector3(10, 0, 0);
		Engine.Step();
		Collider zona = Objeto("CameraOffset");
		offset.SendMessage("OnTriggerEnter", zona);
		// The field of view switches at once, to 60 on entering and 44 on leaving, while the
		// position eases over 3 s with z unchanged at -6.
		Assert.Equal(60, cam.fov);
		Engine.Run(3);
		Assert.Equal(12, cam.transform.localPosition.y, 1);
		Assert.Equal(-6, cam.transform.localPosition.z);
		// SmoothFollow starts at x 10 and is expected to close to within 0.1 of 0 in 3 s.
		Assert.InRange(segue.transform.position.x, 0, 0.1f);
		offset.SendMessage("OnTriggerExit", zona);
		Assert.Equal(44, cam.fov);
		Engine.Run(3);
		Assert.Equal(8, cam.transform.localPosition.y, 1);
	}

	[Fact]
	public void Props_TurnAround_RandomColor_AutoHide_and_mensagem_set_their_looks_on_waking()
	{
		Random.seed = 7;
		float giro = Random.Range(0, 360), r = Random.Range(0, 1f), g = Random.Range(0, 1f), b = Random.Range(0, 1f);
		// Reseeding to 7 makes the engine repeat the four values drawn above. The test expects
		// TurnAround and then the first RandomColor to take them in that order on waking.
		Random.seed = 7;
		var gira = Cenas.Novo<TurnAround>("Poste");
		GameObject carro = Engine.Prefab("Carro");
		carro.AddComponent<Renderer>();
		carro.AddComponent<RandomColor>();
		Renderer cor = ((GameObject)Object.Instantiate(carro)).renderer, outra = ((GameObject)Object.Instantiate(carro)).renderer;
		Engine.Step();
		Assert.Equal(giro, gira.transform.eulerAngles.y, 2);
		Assert.Equal(new Color(r, g, b), cor.material.color);
		Assert.NotEqual(cor.material.color, outra.material.color);
		// The prefab keeps the default colour; only its instances are recoloured.
		Assert.Equal(new Color(), carro.renderer.material.color);

		var oculto = Cenas.Novo<Renderer>("Oculto");
		oculto.gameObject.AddComponent<MeshFilter>();
		oculto.gameObject.AddComponent<AutoHide>();
		var aviso = Cenas.Novo<Renderer>("Aviso");
		aviso.gameObject.AddComponent<mensagem>();
		Engine.Step();
		// AutoHide removes the renderer and mesh filter but keeps the GameObject, and mensagem
		// disables its renderer.
		Assert.Null(oculto.gameObject.renderer);
		Assert.Null(oculto.GetComponent(typeof(MeshFilter)));
		Assert.True(oculto.gameObject);
		Assert.False(aviso.enabled);
	}

	[Fact]
	public void Props_SoundManager_BGM_forever_and_LiteVersion()
	{
		DadosIngame.Global_SOUND = 0.3f;
		var musica = Cenas.Novo<SoundManager>("Musica");
		musica.gameObject.AddComponent<AudioSource>();
		GameObject bgm = Engine.Prefab("BGM");
		bgm.tag = "BGM";
		// Both BGM_forever objects point to the same BGM prefab tagged BGM, yet only one BGM
		// instance is expected to survive.
		for (int i = 0; i < 2; i++) Cenas.Novo<BGM_forever>("BGM" + i).BGM = bgm;
		var lite = Cenas.Novo<LiteVersion>("Lite");
		Engine.Step();
		Engine.Step();
		Assert.Equal(0.3f, musica.audio.volume);
		Assert.Single(GameObject.FindGameObjectsWithTag("BGM"));
		Assert.Equal("[BGM-forever]", GameObject.FindGameObjectWithTag("BGM").name);
		Assert.True(lite);
	}
}
