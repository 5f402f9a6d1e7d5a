using System.Collections.Generic;

/// <summary>
/// Messages for the player: infoMsgRows[key][input mode name] holds the row of each message.
/// </summary>
public static class MAUInfoMsg
{
	public static Dictionary<string, Dictionary<string, MAUScriptRow>> infoMsgRows = new Dictionary<string, Dictionary<string, MAUScriptRow>>();
}
