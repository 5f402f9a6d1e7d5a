using UnityEngine;

/// <summary>
/// A window of the menu. Its manager shows and hides it: Initialize, Show, then ShowEnds once
/// shown; Hide, then HideEnds once hidden.
/// </summary>
public class MAUMenuWindow : MonoBehaviour
{
	protected bool initialized;
	protected MAUFocusableElements focusableElements;

	public MAUMenuWindowManager WindowManager { get; set; }

	public bool IsShown { get; private set; }

	public virtual void Initialize()
	{
		focusableElements = new MAUFocusableElements();
	}

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void ShowEnds()
	{
		IsShown = true;
	}

	public virtual void Hide()
	{
		IsShown = false;
	}

	public virtual void HideEnds()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Cancel closes the window.
	/// </summary>
	public virtual void OnGamepadButtonPressed(MAUGamePadButton button)
	{
		if (button == MAUGamePadButton.Cancel)
		{
			WindowManager.OnButtonClosePressed();
		}
	}
}
