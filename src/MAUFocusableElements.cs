/// <summary>
/// The elements of a window that the gamepad moves through; FocusElement marks the focused one.
/// </summary>
public class MAUFocusableElements
{
	public int FocusedIndex { get; private set; } = -1;

	public void FocusElement(int index)
	{
		FocusedIndex = index;
	}
}
