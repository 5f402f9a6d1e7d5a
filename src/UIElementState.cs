/// <summary>
/// A UI element's four states across its show and hide cycle.
/// </summary>
public enum UIElementState
{
	Hidden,
	Showing,
	Visible,
	Hidding,
}
