using UnityEngine;

/// <summary>
/// A part of a scene or viewport that the player acts on.
/// </summary>
public class MAUHotspot : MonoBehaviour
{
	// Whether the inventory shows again after acting on it
	public bool ShowInventory;
}
