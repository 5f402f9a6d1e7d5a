using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows dialog rows one after another: DialogStarts when the first shows, DialogEnds after the
/// last.
/// </summary>
public class MAUDialogManager : MonoBehaviour
{
	public static MAUDialogManager Instance { get; private set; }

	private Queue<MAUScriptRow> rows = new Queue<MAUScriptRow>();

	public MAUScriptRow CurrentRow { get; private set; }

	public bool IsWorking => CurrentRow != null;

	public bool IsShowingDialog => CurrentRow != null;

	// A conversation: a dialog with rows still to come after the one shown
	public bool IsShowingConversation => CurrentRow != null && rows.Count > 0;

	private void Awake()
	{
		Instance = this;
	}

	public void ShowRows(IEnumerable<MAUScriptRow> dialogRows)
	{
		foreach (MAUScriptRow row in dialogRows)
		{
			rows.Enqueue(row);
		}
		if (CurrentRow == null)
		{
			MAUMessaging.Send(GameEvent.DialogStarts);
			GoToNextDialogRow();
		}
	}

	// The current row ends and the next one shows
	public void GoToNextDialogRow()
	{
		if (rows.Count > 0)
		{
			CurrentRow = rows.Dequeue();
		}
		else if (CurrentRow != null)
		{
			CurrentRow = null;
			MAUMessaging.Send(GameEvent.DialogEnds);
		}
	}
}
