using System.Collections.Generic;

/// <summary>
/// A text of the game that belongs to no screen, such as a button label.
/// </summary>
public class MAUScriptGeneralString : MAUScriptRow
{
	public MAUScriptGeneralString(string key, Dictionary<string, string> texts) : base(key, string.Empty, texts)
	{
	}
}
