using UnityEngine;

/// <summary>
/// The assets that the scripts load by name. Art and sound are blank placeholders: a name, nothing drawn or heard.
/// </summary>
public static class Assets {

	public static void Register () {
		Texture("pointer");
		Texture("highlight");
	}

	/// <summary>The blank texture registered under that name, made on first use.</summary>
	public static Texture2D Texture (string name) {
		Texture2D t = Resources.Load(name) as Texture2D;
		if (t == null) {
			t = new Texture2D();
			t.name = name;
			Resources.Register(name, t);
		}
		return t;
	}

	public static AudioClip Clip (string name) {
		AudioClip c = Resources.Load(name) as AudioClip;
		if (c == null) {
			c = new AudioClip();
			c.name = name;
			Resources.Register(name, c);
		}
		return c;
	}
}
