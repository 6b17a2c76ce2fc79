// Stand-in for the Unity engine: the uGUI image that the office's touch stick moves.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}
}
