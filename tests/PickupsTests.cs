/*
 * Tests what the runner does on touching stage objects. It sends OnTriggerEnter, OnTriggerExit and
 * OnCollisionEnter to PlayerControl, using colliders from the stage or from Objeto. The objects
 * are phones, keys, energy drinks, sticky platforms, camera zones and the finish.
 */
using UnityEngine;
using Xunit;

public class PickupsTests : Teste
{
	[Fact]
	public void Pickups_a_phone_counts_gives_bonus_time_and_is_gone_after_04_s()
	{
		PlayerControl p = Jogar();
		CronometroHUD c = Achar<CronometroHUD>();
		c.relogio.porcentagem = 40;
		GameObject cel = GameObject.FindGameObjectsWithTag("celular")[0];
		p.SendMessage("OnTriggerEnter", cel.collider);
		Assert.Equal(1, Achar<DadosIngame>().celulares);
		Assert.Contains("celular", Engine.sounds);
		Assert.NotNull(GameObject.Find("Brilho(Clone)"));
		Engine.Step();
		Assert.Contains("1/3", Textos());
		// The phone's bonus takes the clock from 40 to 100, within the cap.
		Assert.Equal(100, c.relogio.porcentagem, 0);
		// The collider is removed at once, so the phone cannot be collected again during the 0.4 s
		// before it is destroyed.
		Assert.Null(cel.collider);
		Engine.Run(0.3f);
		Assert.True(cel);
		Engine.Run(0.1f);
		Assert.False(cel);
	}

	[Fact]
	public void Pickups_a_key_counts_and_an_energy_drink_gives_12()
	{
		PlayerControl p = Jogar();
		Collider chave = Objeto("chave");
		// The key needs a child model, which the pickup destroys.
		var modelo = new GameObject("Modelo");
		modelo.transform.parent = chave.transform;
		p.SendMessage("OnTriggerEnter", chave);
		Engine.Step();
		Assert.Equal(1, Achar<DadosIngame>().chave);
		Assert.False(modelo);

		// A hit on ColTrombar comes first, so the drink is taken with less than full energy;
		// afterwards energy reads 100.
		p.SendMessage("OnCollisionEnter", new Collision(Objeto("ColTrombar").gameObject, new ContactPoint(Vector3.zero, Vector3.up)));
		p.SendMessage("OnTriggerEnter", Objeto("Energetico"));
		Assert.Equal(100, p.energy);
		Assert.Contains("Energetico", Engine.sounds);
	}

	[Fact]
	public void Pickups_Grudar_rides_a_platform_and_Desgrudar_leaves_it()
	{
		PlayerControl p = Jogar();
		var plataforma = new GameObject("Plataforma");
		Collider grudar = Objeto("Grudar");
		grudar.transform.parent = plataforma.transform;
		p.SendMessage("OnTriggerEnter", grudar);
		Assert.Same(plataforma.transform, p.transform.parent);
		plataforma.transform.position = new Vector3(3, 0, 0);
		// The runner is now a child of the platform, so moving the platform to x 3 carries it
		// along.
		Assert.Equal(3, p.transform.position.x, 3);
		p.SendMessage("OnTriggerEnter", Objeto("Desgrudar"));
		Assert.Null(p.transform.parent);
	}

	[Fact]
	public void Pickups_CameraOffset_moves_and_tilts_the_camera_in_and_back()
	{
		PlayerControl p = Jogar();
		Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Collider zona = Objeto("CameraOffset");
		p.SendMessage("OnTriggerEnter", zona);
		Engine.Run(1.1f);
		// After 1.1 s the camera sits at posCameraOffset and is tilted 82 degrees. Leaving the
		// zone restores (0, 8, -6) and 65 degrees.
		Assert.Equal(p.posCameraOffset, cam.localPosition);
		Assert.Equal(82, cam.localRotation.eulerAngles.x, 1);
		p.SendMessage("OnTriggerExit", zona);
		Engine.Run(1.1f);
		Assert.Equal(new Vector3(0, 8, -6), cam.localPosition);
		Assert.Equal(65, cam.localRotation.eulerAngles.x, 1);
	}

	[Fact]
	public void Pickups_Finish_completes_the_stage_with_the_victory_sound()
	{
		PlayerControl p = Jogar();
		p.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Finish").collider);
		Assert.True(Achar<DadosIngame>().faseCompleta);
		Assert.Contains("vitoria", Engine.sounds);
	}
}
