using UnityEngine;

/// <summary>
/// The script library that the room scripts call.
/// </summary>
public static class MAUSL
{
	public static bool CheckIncidentState(string name, string state)
	{
		MAUIncident incident = MAUWorld.Instance.GetIncident(name);
		return incident != null && incident.State == state;
	}

	public static void SetIncident(string name, string state, bool unused)
	{
		MAUWorld.Instance.GetIncident(name).State = state;
	}

	public static void LockInputAndHideCursor()
	{
		MAUWorld.Instance.LockInput = true;
		CursorHide();
	}

	public static void UnlockInputAndShowCursor()
	{
		MAUWorld.Instance.LockInput = false;
		CursorShow();
	}

	public static void CursorShow()
	{
		Cursor.visible = true;
	}

	public static void CursorHide()
	{
		Cursor.visible = false;
	}
}
