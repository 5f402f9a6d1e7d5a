using UnityEngine;

/// <summary>
/// A part of a scene or viewport that the player acts on; a disabled one can't be opened or
/// acted on.
/// </summary>
public class MAUHotspot : MonoBehaviour
{
	// Whether the inventory shows again after acting on it
	public bool ShowInventory;
	// What opening it shows, if anything
	public MAUViewport3D viewport;
}
