/// <summary>
/// Whether the player uses mouse and keyboard or a gamepad.
/// </summary>
public enum MAUInputMode
{
	MouseAndKeyboard,
	GamePad,
}
