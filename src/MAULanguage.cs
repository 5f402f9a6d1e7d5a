/// <summary>
/// The languages of the script, named as its text columns.
/// </summary>
public enum MAULanguage
{
	English,
	Spanish,
}
