// A stand-in for the Unity engine: the built-in components and assets that the scripts use. Nothing is drawn or
// heard; there is no physics simulation.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>There is no physics simulation: forces move nothing.</summary>
	public class Rigidbody : Component {
		public void AddForce (float x, float y, float z) {
		}
	}

	/// <summary>A box centred on the object's position, size times its localScale.</summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				Bounds b = new Bounds();
				b.center = transform.position;
				b.extents = new Vector3(size.x * s.x / 2, size.y * s.y / 2, size.z * s.z / 2);
				return b;
			}
		}
	}

	public class Collision {
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();

		internal override void Cloned () {
			Material m = new Material();
			m.color = material.color;
			material = m;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class AnimationState {
		public float time;
		public float length = 1;
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] {
			get {
				// An unknown name gets a fresh state of length 1 here, unlike Unity, which gives
				// null for a clip the Animation lacks.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play (string name) {
			// Play here only records the name. Unity's Play also stops other clips and returns
			// false when no such clip exists.
			playing = name;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}

		internal override void Cloned () {
			states = new Dictionary<string, AnimationState>();
		}
	}

	public class AudioClip : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play () {
			Application.Log("play " + (clip == null ? "nothing" : clip.name) + " on " + name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Application.Log("sound " + clip.name);
		}
	}
}
