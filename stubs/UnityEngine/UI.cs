// Stand-in for the Unity engine: UI graphics. Drawing is the renderer's part; these hold state.
using System;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// A Graphic here only holds state; it draws nothing.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
		public bool raycastTarget { get; set; } = true;

		public RectTransform rectTransform => transform as RectTransform;
	}

	public class Image : Graphic
	{
		public enum Type
		{
			Simple,
		}

		public Sprite sprite { get; set; }
		public Type type { get; set; }
		public bool preserveAspect { get; set; }

		public void SetNativeSize()
		{
			if (sprite != null)
			{
				rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
			}
		}
	}

	public class Text : Graphic
	{
		public string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public float lineSpacing { get; set; } = 1;
		/// <summary>
		/// This defaults to false here, while Unity's Text starts with rich text turned on.
		/// </summary>
		public bool supportRichText { get; set; }
		public bool alignByGeometry { get; set; }
		public bool resizeTextForBestFit { get; set; }
		public TextAnchor alignment { get; set; }
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
	}

	/// <summary>
	/// Sizes its Text to the preferred size: lines × font size × line spacing high, and half the
	/// font size a character of the longest line wide.
	/// </summary>
	public class ContentSizeFitter : MonoBehaviour
	{
		public enum FitMode
		{
			PreferredSize,
		}

		public FitMode horizontalFit { get; set; }
		public FitMode verticalFit { get; set; }

		private void Update()
		{
			// Only a Text on this object is sized, once every Update. Unity's fitter asks any
			// layout element, and only when the layout is rebuilt.
			Text text = GetComponent<Text>();
			string[] lines = (text.text ?? string.Empty).Split('\n');
			Vector2 size = text.rectTransform.sizeDelta;
			if (horizontalFit == FitMode.PreferredSize)
			{
				size.x = lines.Max(l => l.Length) * text.fontSize * 0.5f;
			}
			if (verticalFit == FitMode.PreferredSize)
			{
				size.y = lines.Length * text.fontSize * text.lineSpacing;
			}
			text.rectTransform.sizeDelta = size;
		}
	}

	// Clipping is the renderer's part
	public class Mask : MonoBehaviour
	{
	}

	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content { get; set; }
		/// <summary>
		/// This value is only stored: unlike Unity's ScrollRect, setting it moves no content.
		/// </summary>
		public Vector2 normalizedPosition { get; set; }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
