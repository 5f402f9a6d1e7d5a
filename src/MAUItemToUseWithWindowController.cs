using System.Collections.Generic;

/// <summary>
/// The windows of the items chosen to use with a hotspot; the last opened item is the world's
/// current one.
/// </summary>
public class MAUItemToUseWithWindowController
{
	private List<MAUInventoryItem> opened = new List<MAUInventoryItem>();

	public bool IsItemOpened(MAUInventoryItem item)
	{
		return opened.Contains(item);
	}

	public void Open(MAUInventoryItem item)
	{
		opened.Remove(item);
		opened.Add(item);
		MAUWorld.Instance.CurrentInventoryItem = item;
	}

	public void CloseAllItemToUseWithWindows()
	{
		opened.Clear();
		MAUWorld.Instance.CurrentInventoryItem = null;
		MAUMessaging.Send(GameEvent.ItemsToUseWithWindowsClosed);
	}
}
