/// <summary>
/// How an item stands in the inventory for its incident's state.
/// </summary>
public class MAUInventoryItemStatus
{
	public bool HideInInventory;
}
