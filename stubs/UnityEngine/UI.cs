// Stand-in for the Unity engine: UI graphics. Drawing is the renderer's part; these hold state.
namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;

		public RectTransform rectTransform => transform as RectTransform;
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text { get; set; }
		public Font font { get; set; }
	}
}
