/*
 * Tests runner movement from keys held with Engine.Press and released with Engine.Release. It
 * covers running forward, turning, jumping and falling, and the shift boost with its cooldown,
 * read through PlayerControl.status, position, animation and sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunningTests : Teste
{
	[Fact]
	public void Running_keys_give_heading_and_speed_and_the_runner_moves_and_turns()
	{
		PlayerControl p = Jogar();
		Assert.StartsWith("Parado", p.status);
		Engine.Press(KeyCode.W);
		Engine.Run(1);
		Assert.Equal("correndo", p.status);
		// One second holding W should cover between 3 and 4.5 units of z.
		Assert.InRange(p.transform.position.z, 3, 4.5f);
		Assert.True(p.playerAnim.IsPlaying("correndo"));
		Assert.True(p.playerAudio.isPlaying);

		Engine.Release(KeyCode.W);
		Engine.Press(KeyCode.RightArrow);
		Engine.Run(1);
		// Holding the right arrow for a second, with W released, turns the heading to about 90
		// degrees and moves the runner past x 2.
		Assert.InRange(p.transform.eulerAngles.y, 85, 95);
		Assert.True(p.transform.position.x > 2);

		Engine.Release(KeyCode.RightArrow);
		Engine.Run(0.2f);
		Assert.StartsWith("Parado", p.status);
		// 0.2 s after all keys are up the runner is Parado and its audio has stopped.
		Assert.False(p.playerAudio.isPlaying);
	}

	[Fact]
	public void Running_space_jumps_then_the_runner_falls_back_to_the_ground()
	{
		PlayerControl p = Jogar();
		// Space is held for one frame only, yet the jump carries on.
		Engine.Press(KeyCode.Space);
		Engine.Step();
		Engine.Release(KeyCode.Space);
		Engine.Run(0.3f);
		Assert.Equal("pulando", p.status);
		Assert.True(p.transform.position.y > 1);
		Assert.True(p.playerAnim.IsPlaying("pulo"));
		Assert.Contains("pulando", Engine.sounds);
		Engine.Run(0.8f);
		// About 1.1 s after the press the status is caindo, and a second later the runner is back
		// at y 0.
		Assert.Equal("caindo", p.status);
		Engine.Run(1);
		Assert.Equal(0, p.transform.position.y);
		Assert.StartsWith("Parado", p.status);
	}

	[Fact]
	public void Running_shift_boosts_once_per_cooldown_and_the_restore_sound_ends_it()
	{
		PlayerControl p = Jogar();
		Engine.Press(KeyCode.W);
		Engine.Run(0.5f);
		Engine.Press(KeyCode.LeftShift);
		Engine.Run(0.2f);
		Assert.Equal("Impulso", p.status);
		Assert.True(p.playerAnim.IsPlaying("pulo"));
		Engine.Run(2.5f);
		// Shift stays held throughout, yet only one impulso plays until restoreImpulso is heard,
		// somewhere between 2.7 and 3.2 s after the press.
		Assert.Equal(1, Engine.sounds.Count(s => s == "impulso"));
		Assert.DoesNotContain("restoreImpulso", Engine.sounds);
		Engine.Run(0.5f);
		Assert.Contains("restoreImpulso", Engine.sounds);
		Assert.Equal(2, Engine.sounds.Count(s => s == "impulso"));
	}
}
