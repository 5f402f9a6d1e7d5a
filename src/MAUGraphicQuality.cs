/// <summary>
/// Graphics quality levels, from Medium up to VeryHigh.
/// </summary>
public enum MAUGraphicQuality
{
	Medium,
	High,
	VeryHigh,
}
