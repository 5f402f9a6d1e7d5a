/// <summary>
/// Single shows the button of the player in control only; Double shows both players'.
/// </summary>
public enum PlayerButtonsMode
{
	Single,
	Double,
}
