// A stand-in for the Unity engine: the UI components that the scripts colour and write to.
namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Graphic {
	}

	public class RawImage : Graphic {
	}

	public class Text : Graphic {
		public string text;
	}
}
