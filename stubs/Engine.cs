// Stand-in for the Unity engine's player loop and the services that the game's scripts read (time, input,
// resources, level loading, screen), not the engine. A host builds a scene with new GameObject and
// AddComponent, then calls EngineHost.Step once a frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class EngineHost {
		public static readonly List<GameObject> scene = new List<GameObject>();
		// Every line the stand-ins printed, each after the time of its frame.
		public static readonly List<string> log = new List<string>();
		private static readonly HashSet<Component> started = new HashSet<Component>();
		internal static bool mouseButtonDown;

		// Empties the scene and rewinds time and the platform's state.
		public static void Clear() {
			scene.Clear();
			log.Clear();
			started.Clear();
			Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			AndroidHost.signedIn = false;
		}

		// One frame: Start on each new behaviour, Update on every started one, then time moves on by the
		// frame's length. A press holds for this frame only.
		public static void Step(float seconds, bool mouseButtonDown = false) {
			EngineHost.mouseButtonDown = mouseButtonDown;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach(MonoBehaviour behaviour in behaviours) {
				if(started.Add(behaviour)) {
					Call(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in behaviours) {
				Call(behaviour, "Update");
			}
			EngineHost.mouseButtonDown = false;
			Time.timeSinceLevelLoad += seconds * Time.timeScale;
		}

		public static void Print(string message) {
			string line = Time.timeSinceLevelLoad.ToString("0.000", CultureInfo.InvariantCulture) + " " + message;
			log.Add(line);
			Console.WriteLine(line);
		}

		internal static void Call(Component component, string method) {
			MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(info != null) {
				info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		private static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach(GameObject obj in scene) {
				foreach(Component component in obj.components) {
					if(component is MonoBehaviour) {
						behaviours.Add((MonoBehaviour) component);
					}
				}
			}
			return behaviours;
		}
	}

	public static class Time {
		public static float timeSinceLevelLoad;
		public static float timeScale = 1;
	}

	public static class Input {
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && EngineHost.mouseButtonDown;
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public static class Resources {
		// A file under Resources/ beside the program, named by its path without the extension, comes back
		// as an AudioClip named after it.
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			if(!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0) {
				return null;
			}
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}
	}

	// Loads no scene: LoadLevel records the level asked for.
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			EngineHost.Print("Application.LoadLevel " + name);
		}
	}
}
