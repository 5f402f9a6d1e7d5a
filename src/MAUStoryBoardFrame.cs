using UnityEngine;

/// <summary>
/// The frame drawn around the focused storyboard element.
/// </summary>
public class MAUStoryBoardFrame : MonoBehaviour
{
	public MAUStoryBoardElement Element { get; private set; }

	public void AttachTo(MAUStoryBoardElement element)
	{
		Element = element;
		RectTransform rect = transform as RectTransform;
		rect.anchoredPosition = element.Rect.anchoredPosition;
		rect.sizeDelta = element.Rect.sizeDelta;
	}
}
