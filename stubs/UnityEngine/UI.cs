// Stand-in for Unity's UI (UnityEngine.UI Text, Image, ScrollRect) and TextMesh Pro's
// TextMeshProUGUI: only the members the game's scripts set, which the host shows.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class ScrollRect : Component {
		public float verticalNormalizedPosition;
	}
}

namespace TMPro {

	public class TextMeshProUGUI : UnityEngine.Component {
		public string text = "";
	}
}
