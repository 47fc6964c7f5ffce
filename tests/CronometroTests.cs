/*
 * Drives a stand-alone clock HUD through three percentages and checks the slice angles, tints and
 * outline alpha it draws each frame, then checks that it draws no textures once inactive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CronometroTests : Teste
{
	[Fact]
	public void Clock_turns_its_slices_by_the_percentage_reddens_blinks_at_30_and_draws_nothing_inactive()
	{
		CronometroHUD c = Cenas.Relogio();
		c.relogio.porcentagem = 75;
		Engine.Step();
		Assert.Equal(90, Desenho("fatiaDir").angle, 1);
		Assert.Equal(0, Desenho("fatiaEsq").angle, 1);
		Assert.Equal(0.75f, Desenho("fatiaDir").color.g, 3);
		Assert.Equal(1, Desenho("contorno").color.a);

		c.relogio.porcentagem = 40;
		Engine.Step();
		Assert.Null(Desenho("fatiaDir"));
		Assert.Equal(36, Desenho("fatiaEsq").angle, 1);
		Assert.Equal(0.4f, Desenho("fatiaEsq").color.b, 3);
		Assert.Equal(1, Desenho("mascaraDireita").color.g);

		c.relogio.porcentagem = 30;
		// Fifteen steps at 30 percent must catch the outline alpha both under and over one half,
		// which shows it pulses rather than holding a single value.
		float[] alfas = Enumerable.Range(0, 15).Select(i => { Engine.Step(); return Desenho("contorno").color.a; }).ToArray();
		Assert.True(alfas.Min() < 0.5f && alfas.Max() > 0.5f);

		c.ativo = false;
		Engine.Step();
		Assert.DoesNotContain(Engine.screen, s => s.kind == "DrawTexture");
	}
}
