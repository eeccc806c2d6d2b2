// A stand-in for the Unity engine: the application, assets, input, screen, physics queries and immediate-mode GUI.
// Besides Unity's members it has the few that a host needs to run the game headless: the level builders, running
// a frame, the held input, registering an asset, the event writer and whether the game has quit.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>Host: gets a line for each level loaded, object instantiated or destroyed, sound played, and for quitting.</summary>
		public static TextWriter events;

		/// <summary>Host: true once the game has called Quit.</summary>
		public static bool hasQuit { get; private set; }

		/// <summary>Host: starts anew with these level builders by build index: an empty scene, no input held.</summary>
		public static void SetLevels (params Action[] builders) {
			Scene.Clear();
			Scene.levels = builders;
			Input.Hold(new KeyCode[0], new bool[3], new Dictionary<string, float>(), Vector3.zero);
			Input.EndFrame();
			Time.timeScale = 1;
			hasQuit = false;
		}

		/// <summary>Host: runs one frame.</summary>
		public static void RunFrame () {
			Scene.Frame();
		}

		/// <summary>Loads at the end of the frame; asked for between frames, at once.</summary>
		public static void LoadLevel (int index) {
			Scene.pendingLevel = index;
			if (!Scene.inFrame) Scene.Load();
		}

		public static void Quit () {
			hasQuit = true;
			Log("quit");
		}

		internal static void Log (string line) {
			if (events != null) events.WriteLine(line);
		}
	}

	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Host: registers an asset; a game object registered here leaves the scene.</summary>
		public static void Register (string name, Object asset) {
			if (asset is GameObject) Scene.objects.RemoveAll(g => IsUnder(g.transform, (GameObject)asset));
			assets[name] = asset;
		}

		static bool IsUnder (Transform t, GameObject root) {
			for (; t != null; t = t.parent) if (t.gameObject == root) return true;
			return false;
		}

		public static Object Load (string name) {
			Object asset;
			return assets.TryGetValue(name, out asset) ? asset : null;
		}
	}

	public static class Physics {
		/// <summary>True when the ray meets an active collider that does not hold its origin, within maxDistance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) {
			direction.Normalize();
			foreach (Collider c in Scene.Colliders()) {
				Bounds b = c.bounds;
				if (b.Contains(origin)) continue;
				float near = 0, far = maxDistance;
				if (Slab(origin.x, direction.x, b.center.x, b.extents.x, ref near, ref far)
					&& Slab(origin.y, direction.y, b.center.y, b.extents.y, ref near, ref far)
					&& Slab(origin.z, direction.z, b.center.z, b.extents.z, ref near, ref far)) return true;
			}
			return false;
		}

		static bool Slab (float o, float d, float c, float e, ref float near, ref float far) {
			if (Mathf.Abs(d) < 1e-7f) return Mathf.Abs(o - c) <= e;
			float t1 = (c - e - o) / d, t2 = (c + e - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public enum KeyCode {
		Return, Escape, Space, Q, S, W, Alpha1, Alpha2, Alpha3, Alpha4,
		Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button5
	}

	public static class Input {
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool[] buttons = new bool[3], lastButtons = new bool[3];
		static IDictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; private set; }

		/// <summary>Host: what is held from the next frame on: keys, mouse buttons 0 to 2, axes, the pointer.</summary>
		public static void Hold (IEnumerable<KeyCode> held, bool[] mouseButtons, IDictionary<string, float> axisValues, Vector3 pointer) {
			keys = new HashSet<KeyCode>(held);
			buttons = mouseButtons;
			axes = axisValues;
			mousePosition = pointer;
		}

		internal static void EndFrame () {
			lastButtons = (bool[])buttons.Clone();
		}

		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton (int button) { return buttons[button]; }
		public static bool GetMouseButtonDown (int button) { return buttons[button] && !lastButtons[button]; }

		public static float GetAxis (string axisName) {
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool lockCursor;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	/// <summary>Keeps what the last frame drew: label texts and texture names.</summary>
	public static class GUI {
		public static Color color;
		public static List<string> labels = new List<string>();
		public static List<string> textures = new List<string>();

		public static void Label (Rect position, string text) { labels.Add(text); }
		public static void DrawTexture (Rect position, Texture image) { textures.Add(image == null ? null : image.name); }
	}

	/// <summary>Keeps the last frame's strips, each vertex with its colour.</summary>
	public static class GL {
		public const int TRIANGLE_STRIP = 5;
		public static List<List<KeyValuePair<Vector3, Color>>> strips = new List<List<KeyValuePair<Vector3, Color>>>();
		static Color current;

		public static void Begin (int mode) { strips.Add(new List<KeyValuePair<Vector3, Color>>()); }
		public static void End () { }
		public static void Color (Color c) { current = c; }
		public static void Vertex (Vector3 v) { strips[strips.Count - 1].Add(new KeyValuePair<Vector3, Color>(v, current)); }
	}
}
