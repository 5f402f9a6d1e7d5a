/// <summary>
/// Gamepad buttons. MAUGamepadContinuousDisplacement repeats only DPadLeft and DPadRight.
/// </summary>
public enum MAUGamePadButton
{
	LT,
	RT,
	Accept,
	Cancel,
	DPadLeft,
	DPadRight,
	ViewCharacter,
	ChangeCharacter,
}
