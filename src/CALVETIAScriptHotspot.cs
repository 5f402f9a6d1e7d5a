using System.Collections.Generic;

/// <summary>
/// A region of a script screen, its rows and its sub-hotspots.
/// </summary>
public class CALVETIAScriptHotspot
{
	public string Name { get; private set; }
	public List<MAUScriptRow> Rows { get; private set; } = new List<MAUScriptRow>();
	// The sub-hotspots are kept by name.
	public Dictionary<string, CALVETIAScriptSubHotspot> SubHotspots { get; private set; } = new Dictionary<string, CALVETIAScriptSubHotspot>();

	public CALVETIAScriptHotspot(string name)
	{
		Name = name;
	}
}
