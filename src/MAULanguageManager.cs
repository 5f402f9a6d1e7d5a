/// <summary>
/// Holds the language that selects the script text column.
/// </summary>
public class MAULanguageManager
{
	public string CurrentLanguage { get; set; }

	public MAULanguage CurrentLanguageEnum => System.Enum.Parse<MAULanguage>(CurrentLanguage);
}
