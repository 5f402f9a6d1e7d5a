using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A part of a scene or viewport that the player acts on; a disabled one can't be opened or
/// acted on.
/// </summary>
public class MAUHotspot : MonoBehaviour, IPointerClickHandler
{
	// It tells whether the inventory shows again after acting on it, as its script
	// sub-hotspot says.
	public bool ShowInventory
	{
		get
		{
			CALVETIAScriptSubHotspot subHotspot = MAUHotspotManager.Instance.GetScriptSubHotspot(name);
			return subHotspot != null && subHotspot.ShowInventory;
		}
	}
	// It holds the viewport that opening it shows, if any.
	public MAUViewport3D viewport;

	/// <summary>
	/// A click ends the phrase shown; else it opens a hotspot, or acts on a sub-hotspot ("H_S")
	/// with the item chosen, or with Enable when none is.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		if (MAUWorld.Instance.LockInput || !enabled)
		{
			return;
		}
		if (MAUDialogManager.Instance.IsShowingDialog)
		{
			MAUSL.GoToNextDialogRow();
		}
		else if (viewport == null && name.Contains("_"))
		{
			MAUInventoryItem item = MAUWorld.Instance.CurrentInventoryItem;
			MAUHotspotManager.Instance.DoAction(name, item == null ? "Enable" : item.Key);
		}
		else
		{
			MAUSL.OpenHotspot(name, false);
		}
	}
}
