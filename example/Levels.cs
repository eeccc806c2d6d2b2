using UnityEngine;
using UnityEngine.UI;
using static Assets;

/// <summary>
/// The level builders by build index, as the engine would load the scenes: 0 the main menu, 1 the game, 2 the
/// credits. Objects are built in code; the art is left out.
/// </summary>
public static partial class Levels {

	static Text Write (string name, GameObject parent, string text) {
		Text t = Make(name, parent, 0, 0, 0).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// A trigger box on the road, its bottom on the ground: by default a low plate that the hero meets and a spell
	/// flying at his height passes over; 2 high for what bobs, or what sets the hero back where it stands.
	/// </summary>
	static GameObject Zone (string name, float x, float z, float size, float height = 0.4f) {
		GameObject g = Make(name, null, x, height / 2, z);
		Collider c = g.AddComponent<Collider>();
		c.isTrigger = true;
		c.size = new Vector3(size, height, size);
		return g;
	}

	static GameObject Hint (float x, float z, float size, bool active, string message, string messagePL) {
		GameObject g = Zone("Tutorial", x, z, size);
		Tutorial t = g.AddComponent<Tutorial>();
		t.message = message;
		t.messagePL = messagePL;
		g.SetActive(active);
		return g;
	}

	static Torch Torch (string name, float x, float z, bool lit) {
		GameObject g = Make(name, null, x, 1, z);
		g.AddComponent<Collider>();
		Make("Particle System", g, 0, 1, 0);
		Torch t = g.AddComponent<Torch>();
		t.isActive = lit;
		return t;
	}

	/// <summary>Links two torches; the first one drives the doors, if any.</summary>
	static void Pair (Torch a, Torch b, GameObject[] doors) {
		a.secondTorch = b;
		b.secondTorch = a;
		if (doors == null) return;
		a.left = doors[0];
		a.right = doors[1];
	}

	/// <summary>
	/// Two doors across the road, each the child of a pivot at its hinge, as RotateAround about the parent needs.
	/// They are scenery: with no physics, nothing would stop at them.
	/// </summary>
	static GameObject[] Doors (string name, float z) {
		GameObject[] doors = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			float side = i == 0 ? -1 : 1;
			GameObject hinge = Make(name + "Hinge", null, 2 * side, 0, z);
			doors[i] = Make(name + (i == 0 ? "Left" : "Right"), hinge, -side, 1.5f, 0);
		}
		return doors;
	}

	public static void Menu () {
		Make("PlayerPref", null, 0, 0, 0).AddComponent<PlayerPref>();
		GameObject canvas = Make("Canvas", null, 0, 0, 0);
		Make("Logo1", canvas, 0, 0, 0).AddComponent<RawImage>();
		Make("Logo2", canvas, 0, 0, 0).AddComponent<RawImage>();
		Make("Logo3", canvas, 0, 0, 0).AddComponent<RawImage>();
		Write("TextSTART", canvas, "         Start Game");
		Write("TextEND", canvas, "             Exit");
		GameObject menu = Make("Menu", null, 0, 0, 0);
		MenuCamera m = menu.AddComponent<MenuCamera>();
		m.tex = Blank<Texture2D>("pointer");
		m.choose_tex = Blank<Texture2D>("highlight");
		Make("Camera", menu, 0, 2, -8).AddComponent<Camera>();
	}
}
