using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A text shown over the screen at a point, fading in and out.
/// </summary>
[RequireComponent(typeof(Text))]
public class MAUFloatingText : MonoBehaviour
{
	public enum TextPivot
	{
		LeftDown,
	}

	public Text Text => GetComponent<Text>();

	/// <summary>
	/// x and y count from the top left of the reference resolution.
	/// </summary>
	public void ShowText(string text, float x, float y, TextPivot pivot, TextAlignment alignment, float time)
	{
		Text.text = text;
		Text.alignment = alignment == TextAlignment.Left ? TextAnchor.MiddleLeft : alignment == TextAlignment.Right ? TextAnchor.MiddleRight : TextAnchor.MiddleCenter;
		Text.rectTransform.pivot = Vector2.zero;
		Text.rectTransform.anchoredPosition = new Vector2(x, -y);
		gameObject.SetActive(true);
		TweenAlphaUI.Begin(gameObject, time, 1.0f);
	}

	public void Hide(float time)
	{
		TweenAlphaUI.Begin(gameObject, time, 0.0f);
	}
}
