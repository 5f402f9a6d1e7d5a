using System.Collections.Generic;

/// <summary>
/// A row of the script: its key, its code and its text in each language.
/// </summary>
public class MAUScriptRow
{
	public string Key { get; private set; }
	public string ScriptCode { get; private set; }
	private Dictionary<string, string> texts;

	public MAUScriptRow(string key, string scriptCode, Dictionary<string, string> texts)
	{
		Key = key;
		ScriptCode = scriptCode;
		this.texts = texts;
	}

	/// <summary>
	/// An empty language means the current one.
	/// </summary>
	public string GetTranslatedText(string language)
	{
		return texts[string.IsNullOrEmpty(language) ? MAUWorld.Instance.LanguageManager.CurrentLanguage : language];
	}
}
