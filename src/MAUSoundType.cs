/// <summary>
/// Kinds of sound. The M04 ambience channel uses Ambience.
/// </summary>
public enum MAUSoundType
{
	Music,
	FX,
	Voice,
	Ambience,
}
