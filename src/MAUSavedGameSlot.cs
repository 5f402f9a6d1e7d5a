using System.Collections.Generic;

/// <summary>
/// The saved game being played.
/// </summary>
public class MAUSavedGameSlot
{
	public List<string> collectedItems = new List<string>();

	public void CollectItem(string name)
	{
		if (!collectedItems.Contains(name))
		{
			collectedItems.Add(name);
		}
	}
}
