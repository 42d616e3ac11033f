// Stand-in for Unity's UI components (UnityEngine.UI) and the scene manager's namespace, which cannot
// be had here: the fields that src/ sets and reads, with nothing drawn.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = string.Empty;
		public Color color;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class GridLayoutGroup : Component {
		public Vector2 cellSize;
		public Vector2 spacing;
	}
}

namespace UnityEngine.SceneManagement {
}
