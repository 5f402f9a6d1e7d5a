/// <summary>
/// Easing curves. MAUAnimatedColor and MAUAnimatedVector3 default to Linear.
/// </summary>
public enum MAUEasingType
{
	Linear,
	EaseIn,
	EaseOut,
	EaseInOut,
}
