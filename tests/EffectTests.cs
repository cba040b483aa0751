using UnityEngine;
using Xunit;

public class EffectTests : SceneTest {
	
	[Fact]
	public void SmackPlaysOnceAt24FpsAndHidesAndPlayEffectReplaysItAtThePoint() {
		SmackController smack = Create("smack").AddComponent<SmackController>();
		smack.smackAnimSprites = Frames("smack", 3);
		// The first Step runs Start, and the smack stays hidden because nothing has played it yet.
		EngineHost.Step(Frame);
		Assert.False(smack.renderer.enabled);
		smack.PlayEffect(new Vector3(1, 2, 0));
		EngineHost.Step(Frame);
		Assert.True(smack.renderer.enabled);
		Assert.Equal("smack0", SpriteRendererOf(smack).sprite.name);
		AssertNear(new Vector3(1, 2, 0), smack.transform.position);
		// Three more frames put the smack 0.05 s past PlayEffect. At the 24 frames a second named
		// in the test, that is 1.2 frames, hence frame 1. The later 0.1 s brings it to 3.6 frames,
		// past all three.
		Run(3 * Frame);
		Assert.Equal("smack1", SpriteRendererOf(smack).sprite.name);
		Run(0.1f);
		Assert.False(smack.renderer.enabled);
		smack.PlayEffect(new Vector3(3, 4, 0));
		EngineHost.Step(Frame);
		Assert.True(smack.renderer.enabled);
		Assert.Equal("smack0", SpriteRendererOf(smack).sprite.name);
	}
	
	[Fact]
	public void SimpleAnimationLoopsAtItsFramerate() {
		SimpleAnimation animation = Create("flag").AddComponent<SimpleAnimation>();
		animation.frames = Frames("flag", 3);
		animation.framerate = 8;
		string shown = "";
		for(int k = 0; k < 5; ++k) {
			// Updates run before time advances, so the five Updates see times 0, 0.125, 0.25,
			// 0.375 and 0.5. At 8 frames a second that gives frames 0 to 4, and 3 and 4 wrap to 0
			// and 1.
			EngineHost.Step(0.125f);
			shown += SpriteRendererOf(animation).sprite.name + " ";
		}
		Assert.Equal("flag0 flag1 flag2 flag0 flag1 ", shown);
	}
	
	[Fact]
	public void SleepParticlesTakeTheirFrameFromTimeMoveByScaledSpeedAndAreTintedOnlyWhenColored() {
		new GameObject("GameController").AddComponent<GameController>();
		SleepParticleController colored = Create("zzz").AddComponent<SleepParticleController>();
		SleepParticleController plain = Create("zzz").AddComponent<SleepParticleController>();
		foreach(SleepParticleController particle in new SleepParticleController[] { colored, plain }) {
			particle.sprites = Frames("zzz", 3);
			particle.framesPerSecond = 8;
			particle.speed = new Vector3(0, 0.5f, 0);
		}
		colored.isColored = true;
		// With a scale of 0.5, each Step(0.25f) adds 0.125 s, so the Updates see 0, 0.125, 0.25
		// and 0.375, which at 8 frames a second are frames 0, 1, 2 and 0. The expected y of 1
		// matches four Updates moving 0.5 each, halved.
		Time.timeScale = 0.5f;
		string shown = "";
		for(int k = 0; k < 4; ++k) {
			EngineHost.Step(0.25f);
			shown += SpriteRendererOf(colored).sprite.name + " ";
		}
		Assert.Equal("zzz0 zzz1 zzz2 zzz0 ", shown);
		AssertNear(new Vector3(0, 1, 0), colored.transform.position);
		Assert.Equal(GameController.instance.GetShadowColor(), SpriteRendererOf(colored).color);
		Assert.Equal(new Color(1, 1, 1, 1), SpriteRendererOf(plain).color);
	}
}
