using UnityEngine;

/// <summary>
/// A group of menu buttons of which one is marked selected.
/// </summary>
public class MAUMenuButtonGroup : MonoBehaviour
{
	public string Selected { get; private set; }

	public void SetSelected(string buttonName)
	{
		Selected = buttonName;
	}
}
