using UnityEngine;

/// <summary>
/// The game's cursor: highlighted over what can be used, and a close sign where a click closes.
/// </summary>
public class MAUCursor : MonoBehaviour
{
	public bool IsHighlighted { get; private set; }
	public bool IsShowingClose { get; private set; }
	public float forbiddenTime = 1f;
	// It holds the item shown as forbidden, for forbiddenTime.
	public string ForbiddenItem { get; private set; }

	public void Highlight()
	{
		IsHighlighted = true;
	}

	public void Unhighlight()
	{
		IsHighlighted = false;
	}

	public void ShowCursorClose()
	{
		IsShowingClose = true;
	}

	public void HideCursorClose()
	{
		IsShowingClose = false;
	}

	public void HideAndLock(bool unused)
	{
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
	}

	public void UnlockAndShow()
	{
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
	}

	public void ShowForbidden(string item)
	{
		ForbiddenItem = item;
		CancelInvoke(nameof(HideForbidden));
		Invoke(nameof(HideForbidden), forbiddenTime);
	}

	private void HideForbidden()
	{
		ForbiddenItem = null;
	}
}
