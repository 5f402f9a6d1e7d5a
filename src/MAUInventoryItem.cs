using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An item of the inventory bar. It shows while its incident is in one of the item's states,
/// and sends InventoryItemStatusChange when that changes; items order by Position.
/// </summary>
public class MAUInventoryItem : MonoBehaviour, IComparable<MAUInventoryItem>, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
	public float highlightScale = 1.2f;

	public string Key { get; private set; }
	// It holds its index in its row, or -1 while it is not placed.
	public int Position = -1;
	public bool IsInfoItem { get; private set; }
	public int NumberOfPlayer { get; private set; }

	public string IncidentKey { get; private set; }
	private bool hidden = true;

	public void Configure(string key, string incidentKey, bool isInfoItem, int numberOfPlayer, Transform scroll, MAUInventory inventory)
	{
		Key = key;
		IncidentKey = incidentKey;
		IsInfoItem = isInfoItem;
		NumberOfPlayer = numberOfPlayer;
	}

	// The status is null when its incident doesn't exist.
	public MAUInventoryItemStatus GetCurrentStatus()
	{
		MAUIncident incident = MAUWorld.Instance.GetIncident(IncidentKey);
		return incident == null ? null : MAUInventoryManager.Instance.GetItemStatus(Key, incident.State);
	}

	private void Update()
	{
		MAUInventoryItemStatus status = GetCurrentStatus();
		if (status != null && status.HideInInventory != hidden)
		{
			hidden = status.HideInInventory;
			MAUMessaging.Send(GameEvent.InventoryItemStatusChange, this);
		}
	}

	public int CompareTo(MAUInventoryItem other)
	{
		return Position.CompareTo(other.Position);
	}

	// An info item shows in the viewer; another is chosen to use with a hotspot.
	public void DoClick()
	{
		if (IsInfoItem)
		{
			MAUWorld.Instance.InventoryViewer.Show(this);
		}
		else
		{
			MAUInventoryManager.Instance.UseWindowController.Open(this);
		}
	}

	// A click acts as the gamepad's Accept does on the focused item.
	public void OnPointerClick(PointerEventData eventData)
	{
		if (!MAUWorld.Instance.LockInput)
		{
			DoClick();
		}
	}

	// One item of a row is highlighted at a time.
	public void OnPointerEnter(PointerEventData eventData)
	{
		foreach (MAUInventoryItem item in transform.parent.GetComponentsInChildren<MAUInventoryItem>())
		{
			item.OnPointerExit(eventData);
		}
		transform.localScale = Vector3.one * highlightScale;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		transform.localScale = Vector3.one;
	}
}
