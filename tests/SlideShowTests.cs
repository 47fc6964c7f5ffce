/*
 * Tests the SKIP button of the slide show in the Final scene. Its alpha, sampled over 50 frames,
 * must go below 1 and above 2. Clicking it hides the button and loads the menu within 0.6 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SlideShowTests : Teste
{
	[Fact]
	public void SlideShow_skip_button_pulses_and_loads_its_scene_once()
	{
		Carregar("Final");
		Engine.Run(1);
		float[] alfas = Enumerable.Range(0, 50).Select(i => { Engine.Step(); return Engine.screen.First(x => x.text == "SKIP").color.a; }).ToArray();
		Assert.True(alfas.Min() < 1 && alfas.Max() > 2);

		Clicar(Achar<SlideShow>().botaoSkip);
		Engine.Step();
		Assert.DoesNotContain("SKIP", Textos());
		Engine.Run(0.6f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
