using System.Collections.Generic;

/// <summary>
/// A region of a script screen and its rows.
/// </summary>
public class CALVETIAScriptHotspot
{
	public string Name { get; private set; }
	public List<MAUScriptRow> Rows { get; private set; } = new List<MAUScriptRow>();

	public CALVETIAScriptHotspot(string name)
	{
		Name = name;
	}
}
