using UnityEngine;

/// <summary>
/// Buttons shown over a viewport.
/// </summary>
public class MAUViewportButtonsController : MonoBehaviour
{
	public void Hide(bool animate, bool keepFocus)
	{
		gameObject.SetActive(false);
	}
}
