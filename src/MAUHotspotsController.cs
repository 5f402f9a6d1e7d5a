using UnityEngine;

/// <summary>
/// The markers of a viewport's hotspots.
/// </summary>
public class MAUHotspotsController : MonoBehaviour
{
	// It shows the markers over the viewport.
	public void Show(MAUViewport3D viewport, MAUHotspot focus)
	{
		transform.SetParent(viewport.transform);
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
