using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gamepad button's icon, placed over the element it acts on.
/// </summary>
[RequireComponent(typeof(Image))]
public class MAUGamePadIcon : MonoBehaviour
{
	public void Show(bool show)
	{
		GetComponent<Image>().enabled = show;
	}

	public void SetPosition(Vector2 position)
	{
		GetComponent<Image>().rectTransform.anchoredPosition = position;
	}
}
