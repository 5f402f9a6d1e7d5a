using UnityEngine;

/// <summary>
/// The game's cursor: highlighted over what can be used, and a close sign where a click closes.
/// </summary>
public class MAUCursor : MonoBehaviour
{
	public bool IsHighlighted { get; private set; }
	public bool IsShowingClose { get; private set; }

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
}
