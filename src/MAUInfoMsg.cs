using System.Collections.Generic;

/// <summary>
/// Messages for the player: infoMsgRows[key][input mode name] holds the row of each message.
/// </summary>
public static class MAUInfoMsg
{
	public static Dictionary<string, Dictionary<string, MAUScriptRow>> infoMsgRows = new Dictionary<string, Dictionary<string, MAUScriptRow>>();

	/// <summary>
	/// Shows the message's text for the input mode in the message box; no message here is
	/// cancelled, so onCancel is not kept.
	/// </summary>
	public static void ShowMessage(string key, MAUDialogCanvasInfo.InfoType type, System.Action onAccept, System.Action onCancel)
	{
		string text = infoMsgRows[key][MAUWorld.Instance.InputMode.ToString()].GetTranslatedText(string.Empty);
		MAUWorld.Instance.UIController.dialogCanvasInfo.Show(text, type, onAccept);
	}
}
