using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs dialog rows in order: a row's method first, then its text if the row is still kept,
/// shown in the dialog balloon until GoToNextDialogRow. DialogStarts is sent when a dialog
/// begins, DialogEnds after its last row. A click or the gamepad's Accept that no other listener
/// takes ends the text shown.
/// </summary>
public class MAUDialogManager : MonoBehaviour
{
	public delegate void OnCurrentRowEndsType();

	public class DialogRow
	{
		public int number;
		public System.Action method;
		public MAUScriptRow text;
	}

	public static MAUDialogManager Instance { get; private set; }

	private List<DialogRow> rows = new List<DialogRow>();
	private DialogRow current;
	private bool textShown;
	private OnCurrentRowEndsType onCurrentRowEnds;

	// It holds the text shown.
	public MAUScriptRow CurrentRow => textShown ? current.text : null;

	public bool IsWorking => current != null;

	public bool IsShowingDialog => textShown;

	// A conversation is a dialog with texts still to come after the one shown.
	public bool IsShowingConversation => textShown && rows.Any(r => r.text != null);

	private void Awake()
	{
		Instance = this;
		MAUMessaging.AddListener(GameEvent.Click, OnClick, MAUMessaging.Priority.Low, false);
		MAUMessaging.AddListener(GameEvent.GamepadButtonPressed, OnClick, MAUMessaging.Priority.Low, false);
	}

	private void OnDestroy()
	{
		MAUMessaging.RemoveListener(GameEvent.Click, OnClick);
		MAUMessaging.RemoveListener(GameEvent.GamepadButtonPressed, OnClick);
	}

	private bool OnClick(GameEvent gameEvent, object[] param)
	{
		if (!textShown || (gameEvent == GameEvent.GamepadButtonPressed && (MAUGamePadButton) param[0] != MAUGamePadButton.Accept))
		{
			return false;
		}
		GoToNextDialogRow();
		return true;
	}

	public void RunRows(IEnumerable<DialogRow> dialogRows)
	{
		rows.AddRange(dialogRows);
		if (current == null)
		{
			MAUMessaging.Send(GameEvent.DialogStarts);
			Next();
		}
	}

	// The rows are inserted right after the current row.
	public void InsertRows(IEnumerable<DialogRow> dialogRows)
	{
		rows.InsertRange(0, dialogRows);
	}

	// Only the texts of these rows are left to show.
	public void KeepPhrase(int[] numbers)
	{
		foreach (DialogRow row in rows.Append(current).Where(r => !numbers.Contains(r.number)))
		{
			row.text = null;
		}
	}

	public void SkipDialogPhrase(int[] numbers)
	{
		foreach (DialogRow row in rows.Append(current).Where(r => numbers.Contains(r.number)))
		{
			row.text = null;
		}
	}

	public void ExecuteOnCurrentRowEnds(OnCurrentRowEndsType callback)
	{
		onCurrentRowEnds = callback;
	}

	// The text shown ends and the next rows run.
	public void GoToNextDialogRow()
	{
		if (textShown)
		{
			EndRow();
			Next();
		}
	}

	private void Next()
	{
		while (rows.Count > 0)
		{
			current = rows[0];
			rows.RemoveAt(0);
			current.method?.Invoke();
			if (current.text != null)
			{
				textShown = true;
				MAUWorld.Instance.UIController.godDialogCanvas.Show(current.text);
				return;
			}
			EndRow();
		}
		current = null;
		MAUMessaging.Send(GameEvent.DialogEnds);
	}

	private void EndRow()
	{
		if (textShown)
		{
			MAUWorld.Instance.UIController.godDialogCanvas.Hide();
		}
		textShown = false;
		OnCurrentRowEndsType callback = onCurrentRowEnds;
		onCurrentRowEnds = null;
		callback?.Invoke();
	}
}
