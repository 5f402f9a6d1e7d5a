using UnityEngine;

/// <summary>
/// The UI over an open viewport: its hotspot markers and its buttons.
/// </summary>
public class MAUViewportUI : MonoBehaviour
{
	public MAUHotspotsController HotspotsController;
	public MAUViewportButtonsController ViewportButtonsController;
	public MAUViewportButtonsController ViewportButtonsControllerClose;
}
