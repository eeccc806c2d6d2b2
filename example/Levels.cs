using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level builders by build index, as the engine would load the scenes: 0 the main menu, 1 the game, 2 the
/// credits. Objects are built in code; the art is left out.
/// </summary>
public static partial class Levels {

	static GameObject Make (string name, GameObject parent, float x, float y, float z) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Text Write (string name, GameObject parent, string text) {
		Text t = Make(name, parent, 0, 0, 0).AddComponent<Text>();
		t.text = text;
		return t;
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
		m.tex = Assets.Texture("pointer");
		m.choose_tex = Assets.Texture("highlight");
		Make("Camera", menu, 0, 2, -8).AddComponent<Camera>();
	}
}
