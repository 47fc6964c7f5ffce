/*
 * Tests gizmo drawing by CsBipedBone under a CsBiped root. Osso creates a bone at a world position
 * and parents it. The tests send OnDrawGizmos and OnDrawGizmosSelected as messages and read the
 * calls recorded in Engine.gizmos.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OssosTests : Teste
{
	static CsBipedBone Osso(string nome, Transform pai, Vector3 posicao)
	{
		var o = Cenas.Novo<CsBipedBone>(nome);
		o.transform.position = posicao;
		o.transform.parent = pai;
		return o;
	}

	[Fact]
	public void Bones_under_a_prefixed_parent_draw_a_sphere_and_a_line_in_the_biped_colour()
	{
		var biped = Cenas.Novo<CsBiped>("Esqueleto");
		var pelvis = new GameObject("Bip01 Pelvis").transform;
		pelvis.parent = biped.transform;
		CsBipedBone[] ossos = {
			Osso("Bip01 Spine", pelvis, new Vector3(0, 0.05f, 0)), Osso("Bip01 Head", pelvis, new Vector3(0, 0.6f, 0)),
			Osso("Bip01 Footsteps", pelvis, new Vector3(0, -1, 0)), Osso("Cabelo", biped.transform, new Vector3(0, 0.7f, 0)) };
		Engine.Step();
		foreach (CsBipedBone o in ossos) o.SendMessage("OnDrawGizmos");
		// Four bones yield five gizmos: spheres of two radii plus lines. gizmos[1] shows that a
		// line runs from the Spine bone to its pelvis parent.
		Assert.Equal(new[] { "Sphere 0.005", "Line 0", "Sphere 0.01", "Line 0", "Sphere 0.01" }, Engine.gizmos.Select(g => g.kind + " " + g.radius));
		Assert.Equal(new Vector3(0, 0.05f, 0), Engine.gizmos[1].from);
		Assert.Equal(pelvis.position, Engine.gizmos[1].to);
		Assert.All(Engine.gizmos, g => Assert.Equal(Color.white, g.color));

		ossos[0].SendMessage("OnDrawGizmosSelected");
		Assert.Equal(Color.yellow, Engine.gizmos.Last().color);
		biped.showBones = false;
		ossos[0].SendMessage("OnDrawGizmos");
		// With showBones off, the extra OnDrawGizmos adds nothing, so the count stays at 7: the
		// first five plus two from the selected draw.
		Assert.Equal(7, Engine.gizmos.Count);
	}

	[Fact]
	public void Bones_without_a_CsBiped_on_the_root_remove_themselves()
	{
		var raiz = new GameObject("Bip01");
		CsBipedBone o = Osso("Bip01 Spine", raiz.transform, Vector3.zero);
		o.SendMessage("OnDrawGizmos");
		Assert.False(o);
		// The bone component destroys itself, but its GameObject survives.
		Assert.True(o.gameObject);
		Assert.Empty(Engine.gizmos);
	}
}
