/*
 * Tests traffic spawning. Gerador builds a MotoManager at x 10 with speed 6 and one vehicle entry
 * whose prefab has a MotoController on a child. The prefab is tagged Carro so instances can be
 * counted, and an optional tag lets trigger zones find the spawner. The tests cover spawning,
 * driving, removal at DestroirCarro and switching spawners on and off.
 */
using UnityEngine;
using Xunit;

public class TrafegoTests : Teste
{
	static MotoManager Gerador(string tag = "Untagged")
	{
		GameObject carro = Engine.Prefab("Carro");
		carro.tag = "Carro";
		var corpo = new GameObject("Corpo");
		corpo.transform.parent = carro.transform;
		corpo.AddComponent<MotoController>();
		var m = Cenas.Novo<Renderer>("Gerador", tag).gameObject.AddComponent<MotoManager>();
		m.gameObject.AddComponent<BoxCollider>();
		m.transform.position = new Vector3(10, 0, 0);
		m.velocidade = 6;
		// With tempoProximoVeiculo 2, one car exists after 1 s and a second after 2.1 s.
		m.veiculo = new[] { new MotoManager.Veiculos { modelo = carro, tempoProximoVeiculo = 2 } };
		return m;
	}

	[Fact]
	public void Traffic_an_enabled_spawner_makes_vehicles_at_its_speed_that_drive_and_go_at_DestroirCarro()
	{
		MotoManager m = Gerador();
		Engine.Step();
		// The spawner is expected to hide its own renderer on start.
		Assert.False(m.renderer.enabled);
		GameObject carro = GameObject.Find("Carro(Clone)");
		var moto = (MotoController)carro.GetComponentInChildren(typeof(MotoController));
		Assert.Equal(6, moto.velocidade);
		Engine.Run(1);
		// At speed 6, one second of driving moves the car from z 0 to z 6 while it stays at the
		// spawner's x of 10.
		Assert.Equal(new Vector3(10, 0, 6), moto.transform.position);
		Assert.Single(GameObject.FindGameObjectsWithTag("Carro"));
		Engine.Run(1.1f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Carro").Length);

		moto.SendMessage("OnTriggerEnter", Cenas.Novo<BoxCollider>("Fim", "DestroirCarro"));
		Engine.Step();
		Assert.False(carro);
		m.enabled = false;
		// With the spawner disabled, 3 s bring no new car, leaving only the one still driving.
		Engine.Run(3);
		Assert.Single(GameObject.FindGameObjectsWithTag("Carro"));
	}

	[Fact]
	public void Traffic_zones_switch_their_spawners_on_and_off()
	{
		MotoManager m = Gerador("GerarCarros");
		m.enabled = false;
		var jogador = Cenas.Novo<CharacterController>("Player", "Player");
		jogador.gameObject.AddComponent<AtivarCarros>();
		// AtivarCarros on the player enables a GerarCarros-tagged spawner on entering its collider
		// and disables it on leaving. AtivarCarros_BARREIRA does the same for the spawners in
		// disparadores.
		jogador.SendMessage("OnTriggerEnter", m.collider);
		Assert.True(m.enabled);
		jogador.SendMessage("OnTriggerExit", m.collider);
		Assert.False(m.enabled);

		var barreira = Cenas.Novo<AtivarCarros_BARREIRA>("Barreira");
		barreira.disparadores = new[] { m };
		barreira.SendMessage("OnTriggerEnter", jogador);
		Assert.True(m.enabled);
		barreira.SendMessage("OnTriggerExit", jogador);
		Assert.False(m.enabled);
	}
}
