using System.Collections.Generic;

/// <summary>
/// A screen of the script (a room, the credits), its rows grouped by hotspot.
/// </summary>
public class MAUScriptScreen
{
	private Dictionary<string, CALVETIAScriptHotspot> hotspots = new Dictionary<string, CALVETIAScriptHotspot>();

	public CALVETIAScriptHotspot GetHotspot(string name)
	{
		if (!hotspots.TryGetValue(name, out CALVETIAScriptHotspot hotspot))
		{
			hotspots[name] = hotspot = new CALVETIAScriptHotspot(name);
		}
		return hotspot;
	}

	public MAUScriptRow[] GetRowsFromHotspot(string name)
	{
		return GetHotspot(name).Rows.ToArray();
	}
}
