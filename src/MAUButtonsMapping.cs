using UnityEngine;

/// <summary>
/// Reads the engine's input: the mouse's first button becomes GameEvent.Click, a gamepad button
/// (named as in MAUGamePadButton) GamepadButtonPressed and GamepadButtonReleased. Each sets the
/// world's input mode; nothing is read while the world locks input.
/// </summary>
public class MAUButtonsMapping : MonoBehaviour
{
	// It holds the trigger held down, LT or RT, and is null when none is.
	public static MAUGamePadButton? triggerButtonPressed;

	private void Update()
	{
		if (MAUWorld.Instance.LockInput)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			MAUWorld.Instance.InputMode = MAUInputMode.MouseAndKeyboard;
			MAUMessaging.Send(GameEvent.Click);
		}
		foreach (MAUGamePadButton button in System.Enum.GetValues<MAUGamePadButton>())
		{
			if (Input.GetButtonDown(button.ToString()))
			{
				MAUWorld.Instance.InputMode = MAUInputMode.GamePad;
				if (button == MAUGamePadButton.LT || button == MAUGamePadButton.RT)
				{
					triggerButtonPressed = button;
				}
				MAUMessaging.Send(GameEvent.GamepadButtonPressed, button);
			}
			if (Input.GetButtonUp(button.ToString()))
			{
				if (triggerButtonPressed == button)
				{
					triggerButtonPressed = null;
				}
				MAUMessaging.Send(GameEvent.GamepadButtonReleased, button);
			}
		}
	}
}
