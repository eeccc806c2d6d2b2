// A stand-in for the Unity engine: objects, game objects, components and behaviours.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive (Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>A destroyed object equals null.</summary>
		public static bool operator == (Object a, Object b) {
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public override bool Equals (object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>
		/// Clones a game object with its children and components; references into its own hierarchy
		/// point at the clone. The clone's behaviours start next frame.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// Only a GameObject works here, as any other Object fails this cast; Unity also
			// accepts a component, clones its game object and returns the copied component.
			GameObject clone = Scene.Copy((GameObject)original, null, map);
			foreach (Object o in map.Values) {
				if (o is Component && !(o is Transform)) Scene.Remap((Component)o, map);
			}
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Application.Log("instantiate " + clone.name);
			return clone;
		}

		/// <summary>Takes effect at the end of the frame, children included.</summary>
		public static void Destroy (Object obj) {
			GameObject g = obj as GameObject;
			// Any Object that is not a GameObject is ignored, so destroying a component does
			// nothing here, whereas Unity removes that component.
			if (g != null && !Scene.doomed.Contains(g)) Scene.doomed.Add(g);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target is Component ? ((Component)target).gameObject : (GameObject)target;
			g.kept = true;
		}

		/// <summary>For the host's status line: the components of type T on active objects in the scene.</summary>
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject g in Scene.objects) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components) if (c is T) found.Add((T)c);
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		Transform ownTransform;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			ownTransform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only the flag changes: no OnEnable or OnDisable message is sent, unlike Unity.
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.owner = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) {
			return Scene.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Scene.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Scene.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T>();
		}

		public bool CompareTag (string tag) {
			return owner.tag == tag;
		}

		internal Component Copy () {
			return (Component)MemberwiseClone();
		}

		/// <summary>Gives a fresh clone its own engine state instead of the original's.</summary>
		internal virtual void Cloned () {
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}
}
