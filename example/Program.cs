// Plays the Unity engine's part: builds each scene as its scene file would, with blank placeholder sprites,
// steps frames at 60 a second through the engine stand-in, and prints what happens.
using System;
using System.Reflection;
using UnityEngine;

public static class Program {
	
	/// <summary>
	/// Run and the splash loop both advance time by this step, so events land on multiples of about
	/// 16.7 ms.
	/// </summary>
	private const float Frame = 1.0f / 60;
	
	/// <summary>
	/// Each scene method begins with EngineHost.Clear, which empties the static scene and log and
	/// rewinds time, so the scenes share no objects. Screen is not reset and keeps the splash's
	/// size.
	/// </summary>
	public static void Main() {
		Splash();
		Game();
		Services();
	}
	
	private static void Splash() {
		Console.WriteLine("== Splash scene");
		EngineHost.Clear();
		Screen.width = 800;
		Screen.height = 480;
		// Added first because its Awake runs inside AddComponent, which sets
		// GameController.instance before any later component wakes.
		new GameObject("GameController").AddComponent<GameController>();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 2.4f;
		SplashController splash = new GameObject("Splash").AddComponent<SplashController>();
		// The splash's fields are filled after its Awake has already run, but before the first
		// Step, where its Start runs.
		splash.transition = Create("transition").AddComponent<TransitionController>();
		splash.copyright = Create("copyright");
		splash.ralnozo = Create("logo");
		splash.ralnozo.AddComponent<Animator>();
		splash.dustPuff = Create("dust puff");
		splash.dustPuff.AddComponent<Animator>();
		splash.doves = new GameObject[] { Create("dove 1"), Create("dove 2") };
		splash.shadows = new GameObject[] { Create("dove shadow 1"), Create("dove shadow 2") };
		foreach(GameObject dove in splash.doves) {
			dove.AddComponent<Animator>();
		}
		// Only changes of the fade state are printed, each with the time read before the Step in
		// which Update made the change.
		TransitionController.State state = splash.transition.getState();
		// The loop ends only once Application.LoadLevel has recorded "TitleScreen".
		while(Application.loadedLevelName != "TitleScreen") {
			float time = Time.timeSinceLevelLoad;
			EngineHost.Step(Frame);
			if(splash.transition.getState() != state) {
				state = splash.transition.getState();
				Console.WriteLine(time.ToString("0.000") + " fade " + state);
			}
		}
		Console.WriteLine("copyright at " + splash.copyright.transform.position + ", doves at " + splash.doves[0].transform.position + " and " + splash.doves[1].transform.position);
	}
	
	private static void Game() {
		Console.WriteLine("== Game scene");
		EngineHost.Clear();
		new GameObject("GameController").AddComponent<GameController>();
		GameObject wall = Create("wall");
		wall.layer = 9;
		wall.AddComponent<Collider2D>();
		GameObject bird = Create("bird");
		bird.tag = "Bird";
		GameObject birdSlope = Create("bird_slope_left");
		birdSlope.tag = "Bird";
		GameObject deco = Create("pack1_deco_3");
		
		TileMap map = new GameObject("level").AddComponent<TileMap>();
		// A 5 by 3 map takes 15 tiles. Each row below appends 3 + 1 + 1 = 5, counting the null
		// tiles too.
		map.setSize(5, 3);
		map.appendTiles(wall, 3);
		map.appendTiles(deco, 1);
		map.appendTiles(null, 1);
		map.appendTiles(wall, 3);
		map.appendTiles(bird, 1);
		map.appendTiles(null, 1);
		map.appendTiles(wall, 3);
		map.appendTiles(birdSlope, 1);
		map.appendTiles(deco, 1, 90);
		map.simplify();
		Console.WriteLine("birds at " + string.Join(", ", map.birdsPosition));
		// Objects named "wall(Clone)" come from Object.Instantiate, and each is printed with
		// whether it still has a Collider2D after simplify.
		foreach(GameObject obj in EngineHost.scene.FindAll(o => o.name == "wall(Clone)")) {
			Console.WriteLine("wall at " + obj.transform.position + (obj.GetComponent<Collider2D>() ? " keeps" : " lost") + " its collider");
		}
		Console.WriteLine("tile at (0.4, 0.2): " + map.getTile(new Vector2(0.4f, 0.2f)).tileObject.transform.position);
		
		PlayerController player = Create("player").AddComponent<PlayerController>();
		// Frames must be set before the first Step because PlayerController.Start builds its
		// animations from these arrays; the other components are set up in the same order.
		SetFrames(player);
		player.transform.position = new Vector3(0.5f, 0.5f, 0);
		ShadowController shadow = Create("player shadow").AddComponent<ShadowController>();
		SetFrames(shadow);
		shadow.player = player;
		SleepParticleController sleep = Create("zzz").AddComponent<SleepParticleController>();
		SetFrames(sleep);
		sleep.framesPerSecond = 4;
		sleep.isColored = true;
		sleep.speed = new Vector3(0, 0.005f, 0);
		SetFrames(Create("flag").AddComponent<SimpleAnimation>());
		SmackController smack = Create("smack").AddComponent<SmackController>();
		SetFrames(smack);
		
		Run(0.5f);
		PrintPlayer(player, shadow);
		// The player's next Update sees the change and resets Flying, so it starts from its first
		// frame.
		player.currentAnimation = PlayerController.PlayerAnimation.Flying;
		// Rotate adds to eulerAngles, which makes the z angle 30.
		player.transform.Rotate(new Vector3(0, 0, 30));
		smack.PlayEffect(new Vector3(1, 1, 0));
		// Run(0.1f) makes about six steps after PlayEffect.
		Run(0.1f);
		Console.WriteLine("smack " + Utils.GetSpriteRenderer(smack.gameObject).sprite.name + " shown " + smack.renderer.enabled + " at " + smack.transform.position);
		Run(0.5f);
		PrintPlayer(player, shadow);
		Console.WriteLine("smack shown " + smack.renderer.enabled + ", zzz " + Utils.GetSpriteRenderer(sleep.gameObject).sprite.name + " at " + sleep.transform.position);
	}
	
	private static void Services() {
		Console.WriteLine("== Tween and platform services");
		EngineHost.Clear();
		Tween tween = new Tween();
		// The durations 1, 2 and 0 sum to 3. The sample times lie before 0, inside the first and
		// second durations, and past that sum.
		tween.states.Add(TweenState(1, new Vector3(0, 0, 0)));
		tween.states.Add(TweenState(2, new Vector3(1, 0, 0)));
		tween.states.Add(TweenState(0, new Vector3(1, 2, 0)));
		foreach(float t in new float[] { -1, 0.5f, 1.5f, 4 }) {
			Console.WriteLine("tween at " + t + ": " + tween.GetState(t).position);
		}
		Utils.GooglePlayServicesSignIn();
		Console.WriteLine("signed in: " + Utils.IsPlayerSignedIn());
		Utils.SubmitScore(42);
		Utils.SocialShare("twitter", "I flew 42 tiles");
		Utils.AnalyticsEventWithValue("game", "finished", "level 1", 42.9);
		Utils.RemoveAdsInApp();
	}
	
	/// <summary>
	/// Gives each object a SpriteRenderer with a 0.16 by 0.16 sprite named after the object, and
	/// the printed sprite names echo that name.
	/// </summary>
	private static GameObject Create(string name) {
		GameObject obj = new GameObject(name);
		obj.AddComponent<SpriteRenderer>().sprite = new Sprite(name, new Vector2(0.16f, 0.16f));
		return obj;
	}
	
	// Fills every Sprite[] field of a component with four blank frames named after the field.
	private static void SetFrames(Component component) {
		foreach(FieldInfo field in component.GetType().GetFields()) {
			if(field.FieldType == typeof(Sprite[])) {
				Sprite[] frames = new Sprite[4];
				for(int k = 0; k < frames.Length; ++k) {
					frames[k] = new Sprite(component.gameObject.name + " " + field.Name + k, new Vector2(0.16f, 0.16f));
				}
				field.SetValue(component, frames);
			}
		}
	}
	
	/// <summary>
	/// Only the duration and the position of def are set; every other field keeps its default.
	/// </summary>
	private static Tween.TweenState TweenState(float duration, Vector3 position) {
		Tween.TweenState state = new Tween.TweenState();
		state.duration = duration;
		state.def.position = position;
		return state;
	}
	
	private static void Run(float seconds) {
		// Steps while the float sum stays under seconds, so Run(0.5f) makes about 30 steps, and
		// rounding in the sum can add one more.
		for(float t = 0; t < seconds; t += Frame) {
			EngineHost.Step(Frame);
		}
	}
	
	private static void PrintPlayer(PlayerController player, ShadowController shadow) {
		// The sprite names show which animation frame each object drew last.
		Console.WriteLine("player " + Utils.GetSpriteRenderer(player.gameObject).sprite.name + " at " + player.transform.position + ", shadow " + Utils.GetSpriteRenderer(shadow.gameObject).sprite.name + " at " + shadow.transform.position + " rotated " + shadow.transform.eulerAngles);
	}
}
