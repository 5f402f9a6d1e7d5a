/*
 * Switches menu windows with a timed transition: the old window's Hide, a wait of transitionTime
 * and its HideEnds, then the new window's Initialize and Show, another wait and ShowEnds. While a
 * window is current and shown, and input is unlocked, gamepad presses go to it and are reported as
 * handled. It also toggles the shared close and back buttons and passes the end of the credits on
 * to listeners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one menu window at a time and hands it the gamepad buttons.
/// </summary>
public class MAUMenuWindowManager : MonoBehaviour
{
	public enum Window
	{
		Main,
		Credits,
		Graphics,
		DemoFinal,
	}

	// The windows are set by the scene.
	public Dictionary<Window, MAUMenuWindow> windows = new Dictionary<Window, MAUMenuWindow>();
	public GameObject buttonClose;
	public GameObject buttonBack;
	public float transitionTime = 0.3f;

	private Window? current;

	public bool IsShowingEndCredits { get; set; }

	public bool InputLocked { get; private set; }

	public event System.Action<bool> EndCreditsFinished;

	private void Awake()
	{
		MAUMessaging.AddListener(GameEvent.GamepadButtonPressed, OnGamepadButtonPressed);
	}

	private void OnDestroy()
	{
		MAUMessaging.RemoveListener(GameEvent.GamepadButtonPressed, OnGamepadButtonPressed);
	}

	// It tells whether a window is shown.
	public bool IsShowing => current != null;

	public void Show(Window window)
	{
		StartCoroutine(ShowCoroutine(window));
	}

	private IEnumerator ShowCoroutine(Window window)
	{
		if (current != null)
		{
			MAUMenuWindow hidden = windows[current.Value];
			// Cleared before the wait, so IsShowing is false and gamepad presses pass through
			// while the old window hides.
			current = null;
			hidden.Hide();
			yield return new WaitForSeconds(transitionTime);
			hidden.HideEnds();
		}
		current = window;
		MAUMenuWindow shown = windows[window];
		shown.WindowManager = this;
		shown.Initialize();
		shown.Show();
		// Going from Main to Credits with transitionTime 0.3 takes 0.6 s. Starting from no window
		// takes 0.3 s.
		yield return new WaitForSeconds(transitionTime);
		shown.ShowEnds();
	}

	private bool OnGamepadButtonPressed(GameEvent gameEvent, object[] param)
	{
		if (current == null || InputLocked || !windows[current.Value].IsShown)
		{
			return false;
		}
		windows[current.Value].OnGamepadButtonPressed((MAUGamePadButton) param[0]);
		return true;
	}

	public void OnButtonClosePressed()
	{
		Show(Window.Main);
	}

	public void ShowButtonClose()
	{
		buttonClose.SetActive(true);
	}

	public void HideButtonClose()
	{
		buttonClose.SetActive(false);
	}

	public void ShowButtonBack()
	{
		buttonBack.SetActive(true);
	}

	public void HideButtonBack()
	{
		buttonBack.SetActive(false);
	}

	public void LockInput()
	{
		InputLocked = true;
	}

	public void UnlockInput()
	{
		InputLocked = false;
	}

	public void SendEndCreditsFinished(bool completed)
	{
		EndCreditsFinished?.Invoke(completed);
	}

	public Font GetLanguageFont(MAULanguage language)
	{
		// The key is the enum value's name, so languageFonts needs an entry named after each
		// language in use.
		return MAUWorld.Instance.UIController.languageFonts[language.ToString()];
	}
}
