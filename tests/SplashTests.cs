/*
 * Tests that a SplashController, driven frame by frame, plays its sounds and animations at fixed
 * times, starts its fade at 3.8 s or at the first tap, and loads the title only after that fade
 * has run its full duration. The constructor builds a game controller, a main camera and the
 * splash with every part it uses. RunSplash steps the engine and records in fadeStart the first
 * frame in which the transition reports FadeIn. AssertLoadedOnceFadedOut needs that time, so it is
 * only called after RunSplash.
 */
using System;
using UnityEngine;
using Xunit;

public class SplashTests : SceneTest {
	
	private readonly SplashController splash;
	/// <summary>
	/// Stays -1 until RunSplash first sees FadeIn; xUnit makes a new instance for each test, so
	/// every test starts at -1.
	/// </summary>
	private float fadeStart = -1;
	
	public SplashTests() {
		// Created first so GameController.instance exists; the sfx test turns off its sfxEnabled.
		new GameObject("GameController").AddComponent<GameController>();
		GameObject camera = new GameObject("camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		splash = new GameObject("Splash").AddComponent<SplashController>();
		splash.transition = Create("transition").AddComponent<TransitionController>();
		splash.copyright = Create("copyright");
		splash.ralnozo = Create("logo");
		splash.dustPuff = Create("dust");
		splash.doves = new GameObject[] { Create("dove 1"), Create("dove 2") };
		splash.shadows = new GameObject[] { Create("shadow 1"), Create("shadow 2") };
		// Only the logo, the dust and both doves get animators, because those are the objects
		// whose Animator.Play lines the tests read.
		foreach(GameObject obj in new GameObject[] { splash.ralnozo, splash.dustPuff, splash.doves[0], splash.doves[1] }) {
			obj.AddComponent<Animator>();
		}
	}
	
	// Steps until the title loads, pressing in the frames at the given times.
	private void RunSplash(params float[] taps) {
		// Ends as soon as a level loads, or after 6 s of level time so that a splash that never
		// loads cannot hang the test.
		while(Application.loadedLevelName == null && Time.timeSinceLevelLoad < 6) {
			float time = Time.timeSinceLevelLoad;
			// A tap is pressed in a frame when it falls within half a frame of that frame's start
			// time, so each tap lands in exactly one frame.
			EngineHost.Step(Frame, Array.Exists(taps, t => Math.Abs(t - time) < Frame / 2));
			// The time is read before the step, so fadeStart is the start of the frame in which
			// the fade began.
			if(fadeStart < 0 && splash.transition.getState() == TransitionController.State.FadeIn) {
				fadeStart = time;
			}
		}
	}
	
	// The title loads in the frame after the fade reports FadeOutCompleted, never before.
	private void AssertLoadedOnceFadedOut() {
		// The title's first load must come between fadeStart plus the fade duration and two frames
		// later, with a 0.002 s margin; a 3.8 s start with duration d allows [3.8+d,
		// 3.8+d+2·Frame+0.002].
		Assert.InRange(TimesOf("Application.LoadLevel TitleScreen")[0], fadeStart + splash.transition.duration, fadeStart + splash.transition.duration + 2 * Frame + 0.002f);
	}
	
	[Fact]
	public void PlaysItsTimelineThenLoadsTheTitleOnceFadedOut() {
		RunSplash();
		Assert.Equal(2, TimesOf("Splash AudioSource.Play bird volume 1").Count);
		AssertAt(0.15f, TimesOf("Splash AudioSource.Play bird volume 1")[0]);
		AssertAt(0.95f, TimesOf("Splash AudioSource.Play bird volume 1")[1]);
		AssertAt(0.9f, TimesOf("logo Animator.Play ralnozo_anim")[0]);
		Assert.True(splash.ralnozo.renderer.enabled);
		AssertAt(1.3333f, TimesOf("dove 1 Animator.Play dove_flying_anim")[0]);
		AssertAt(1.3333f, TimesOf("dove 2 Animator.Play dove_flying_anim")[0]);
		AssertAt(1.7f, TimesOf("dust Animator.Play dust_anim")[0]);
		AssertAt(1.75f, TimesOf("Splash AudioSource.Play ralnozothud1 volume 0.5")[0]);
		AssertAt(2.25f, TimesOf("Splash AudioSource.Play ralnozo_sound volume 1")[0]);
		AssertAt(3.8f, fadeStart);
		AssertLoadedOnceFadedOut();
		Assert.Equal(TransitionController.State.FadeOutCompleted, splash.transition.getState());
	}
	
	[Fact]
	public void ATapStartsTheFadeEarlyAndOnlyOnce() {
		// The tap at 1.2 s must not restart the fade: the load is still timed from the fade
		// started at 1.0 s.
		RunSplash(1.0f, 1.2f);
		AssertAt(1.0f, fadeStart);
		AssertLoadedOnceFadedOut();
	}
	
	[Fact]
	public void WithSfxOffNoSoundPlaysAndTheTitleStillLoads() {
		GameController.instance.sfxEnabled = false;
		RunSplash();
		Assert.DoesNotContain(EngineHost.log, line => line.Contains("AudioSource.Play"));
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}
}
