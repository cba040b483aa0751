// Stand-in for the Unity engine's scene objects and components, not the engine: only the members that the
// game's scripts call, with the engine's own part (Awake on AddComponent, Instantiate, Destroy) done plainly.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// False for null or destroyed, as the engine's objects test.
		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		// Clones a GameObject with its components, which wake anew.
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject) original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.transform.position = source.transform.position;
			foreach(Component component in source.components) {
				clone.Attach((Component) component.MemberwiseClone());
			}
			return clone;
		}

		public static void Destroy(Object obj) {
			Component component = obj as Component;
			if(component != null) {
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		// A new object joins the scene that EngineHost steps.
		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			EngineHost.scene.Add(this);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components) {
				if(component is T) {
					return (T) component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T) Attach(new T());
		}

		internal Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			EngineHost.Call(component, "Awake");
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	// Positions are world positions; the parent is only recorded.
	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		public void Rotate(Vector3 angles) {
			eulerAngles += angles;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;

		public virtual Bounds bounds {
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);

		public override Bounds bounds {
			get { return new Bounds(transform.position, sprite ? sprite.size : Vector2.zero); }
		}
	}

	// A blank sprite: a name and a size in world units.
	public class Sprite : Object {
		public Vector2 size;

		public Sprite(string name, Vector2 size) {
			this.name = name;
			this.size = size;
		}
	}

	public class Collider2D : Behaviour {
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		// The camera on the object tagged MainCamera.
		public static Camera main {
			get {
				GameObject obj = EngineHost.scene.Find(o => o.tag == "MainCamera");
				return obj ? obj.GetComponent<Camera>() : null;
			}
		}
	}

	// Plays nothing: Play records the state asked for.
	public class Animator : Behaviour {
		private static readonly Dictionary<int, string> stateNames = new Dictionary<int, string>();

		public void StopPlayback() {
		}

		public void Rebind() {
		}

		public void Play(int stateNameHash) {
			EngineHost.Print(gameObject.name + " Animator.Play " + stateNames[stateNameHash]);
		}

		// FNV-1a, remembered so that Play can name the state.
		public static int StringToHash(string name) {
			int hash = unchecked((int) 2166136261);
			foreach(char c in name) {
				hash = unchecked((hash ^ c) * 16777619);
			}
			stateNames[hash] = name;
			return hash;
		}
	}

	// Plays nothing: Play records the clip and volume.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play() {
			EngineHost.Print(gameObject.name + " AudioSource.Play " + (clip ? clip.name : "null") + " volume " + volume.ToString(CultureInfo.InvariantCulture));
		}
	}

	public class AudioClip : Object {
	}
}
