/// <summary>
/// Aspect ratios 4:3 and 16:9, written with underscores as names.
/// </summary>
public enum AspectRatio
{
	_4_3,
	_16_9,
}
