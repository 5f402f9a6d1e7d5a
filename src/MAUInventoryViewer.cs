using UnityEngine;

/// <summary>
/// Shows an info item close up.
/// </summary>
public class MAUInventoryViewer : MonoBehaviour
{
	// The item shown is named by its key.
	public GameObject CurrentItem { get; private set; }

	public void Show(MAUInventoryItem item)
	{
		Destroy(CurrentItem);
		CurrentItem = new GameObject(item.Key);
		CurrentItem.transform.SetParent(transform);
	}
}
