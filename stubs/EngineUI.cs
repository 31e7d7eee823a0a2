// Stand-in for Unity's UI components (UnityEngine.UI): values only, nothing is drawn. The host presses a
// Button by calling the method its onClick would call, and types into an InputField by setting its text.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
		public Color color = Color.black;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class InputField : Behaviour {
		public string text = string.Empty;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}
