// A stand-in for the Unity engine: the scene and its frame loop. A frame runs Start on every behaviour that has
// not started, then Update, trigger messages, OnGUI, the destroys of the frame and a level load asked for.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	internal static class Scene {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static Action[] levels = new Action[0];
		internal static int pendingLevel = -1;
		internal static bool inFrame;
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		internal static void Clear () {
			foreach (GameObject g in objects.ToArray()) Kill(g);
			doomed.Clear();
			touching.Clear();
			pendingLevel = -1;
			inFrame = false;
		}

		internal static void Frame () {
			inFrame = true;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in objects) {
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			}
			// No Awake or OnEnable message is ever sent; Unity calls them before Start.
			foreach (MonoBehaviour b in all.FindAll(b => !b.started)) {
				b.started = true;
				Send(b, "Start", null);
			}
			foreach (MonoBehaviour b in all) if (b.gameObject.activeInHierarchy) Send(b, "Update", null);
			Triggers();
			GUI.labels.Clear();
			GUI.textures.Clear();
			GL.strips.Clear();
			foreach (MonoBehaviour b in all) if (b.gameObject.activeInHierarchy) Send(b, "OnGUI", null);
			foreach (GameObject g in doomed.ToArray()) {
				if (!g.destroyed) Application.Log("destroy " + g.name);
				Kill(g);
			}
			doomed.Clear();
			Input.EndFrame();
			inFrame = false;
			if (pendingLevel >= 0) Load();
		}

		internal static void Load () {
			int n = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.ToArray()) {
				if (g.transform.parent == null && !g.kept) Kill(g);
			}
			if (n < levels.Length) levels[n]();
			Application.loadedLevel = n;
			Application.Log("load level " + n);
		}

		internal static void Kill (GameObject g) {
			foreach (Transform t in g.transform) Kill(t.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		/// <summary>The colliders of the active objects in the scene, in creation order.</summary>
		internal static List<Collider> Colliders () {
			List<Collider> cols = new List<Collider>();
			foreach (GameObject g in objects) {
				Collider c = g.GetComponent<Collider>();
				if (c != null && g.activeInHierarchy) cols.Add(c);
			}
			return cols;
		}

		/// <summary>Unity's rule: a pair sends messages when one collider is a trigger and one object has a Rigidbody.</summary>
		static void Triggers () {
			// Overlap is judged by bounds boxes only and no OnTriggerStay is sent, while Unity
			// tests the collider shapes in its physics step, before Update.
			List<Collider> cols = Colliders();
			int n = cols.Count;
			Bounds[] bounds = new Bounds[n];
			bool[] body = new bool[n];
			for (int i = 0; i < n; i++) {
				bounds[i] = cols[i].bounds;
				body[i] = cols[i].rigidbody != null;
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < n; i++) {
				for (int j = i + 1; j < n; j++) {
					if (!cols[i].isTrigger && !cols[j].isTrigger) continue;
					if (!body[i] && !body[j]) continue;
					if (!bounds[i].Intersects(bounds[j])) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(cols[i], cols[j]);
					now.Add(pair);
					if (!touching.Contains(pair)) Both(pair, "OnTriggerEnter");
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in touching) {
				if (!now.Contains(pair) && cols.Contains(pair.Key) && cols.Contains(pair.Value)) Both(pair, "OnTriggerExit");
			}
			touching = now;
		}

		static void Both (KeyValuePair<Collider, Collider> pair, string message) {
			foreach (Component c in pair.Key.gameObject.components.ToArray()) if (c is MonoBehaviour) Send(c, message, pair.Value);
			foreach (Component c in pair.Value.gameObject.components.ToArray()) if (c is MonoBehaviour) Send(c, message, pair.Key);
		}

		/// <summary>Calls a message method by reflection, as the engine does; a parameter, where declared, gets arg.</summary>
		static void Send (Component c, string message, object arg) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), message);
			MethodInfo m;
			if (!messages.TryGetValue(key, out m)) {
				m = key.Key.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				// The exception ends the frame with its own stack trace, whereas Unity logs an
				// exception from a script and goes on with the others.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static GameObject Copy (GameObject g, Transform parent, Dictionary<Object, Object> map) {
			GameObject c = new GameObject(g.name);
			c.tag = g.tag;
			c.active = g.active;
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(c.transform);
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			c.transform.localScale = g.transform.localScale;
			foreach (Component k in g.components) {
				if (k is Transform) continue;
				// The copy is shallow, so a list or array field is shared with the original,
				// whereas Unity's Instantiate gives the clone its own serialized arrays and lists.
				Component n = k.Copy();
				n.owner = c;
				if (n is MonoBehaviour) ((MonoBehaviour)n).started = false;
				n.Cloned();
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform t in g.transform) Copy(t.gameObject, c.transform, map);
			return c;
		}

		/// <summary>Points a clone's references into the original's hierarchy at the clone.</summary>
		internal static void Remap (Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					Object v = f.GetValue(c) as Object;
					if ((object)v != null && map.ContainsKey(v)) f.SetValue(c, map[v]);
				}
			}
		}
	}
}
