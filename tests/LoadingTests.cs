/*
 * Checks the loading screen. Its texture is stretched over the 320x480 screen and fades from
 * opaque to clear before the buttons are freed. callLoading then locks the buttons again and loads
 * the named scene after a delay between 0.3 and 0.6 s.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : Teste
{
	[Fact]
	public void Loading_fades_in_frees_the_buttons_then_callLoading_locks_and_loads()
	{
		loading l = Cenas.Loading();
		// The texture is half the screen size, so the full-screen rect below shows that it is
		// scaled.
		l.guiLoading = Cenas.Tex("loading", 160, 240);
		Engine.Step();
		Assert.Equal(new Rect(0, 0, 320, 480), Desenho("loading").rect);
		Assert.False(l.botoesLiberados);
		Assert.Equal(1, Desenho("loading").color.a);
		Engine.Run(0.7f);
		Assert.True(l.botoesLiberados);
		Assert.Equal(0, Desenho("loading").color.a);

		l.callLoading("menu");
		Assert.False(l.botoesLiberados);
		Engine.Run(0.3f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.3f);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
