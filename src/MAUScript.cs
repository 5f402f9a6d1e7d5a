using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The script texts, read from a tab-separated file: a header "Screen Hotspot Key Code"
/// followed by one column per language, then one row per line. Screen "General" holds the
/// general strings by key, "Info" the info messages by hotspot (the message) and key (the input
/// mode); any other screen holds rows by hotspot, and its sub-hotspots: a key with no row number
/// names one, and its code "ShowInventory" says that the bar shows again after acting on it. "\n"
/// in a text or code stands for a line break.
/// </summary>
public class MAUScript
{
	public string[] Languages { get; private set; }
	private Dictionary<string, MAUScriptGeneralString> generalStrings = new Dictionary<string, MAUScriptGeneralString>();
	private Dictionary<string, MAUScriptScreen> screens = new Dictionary<string, MAUScriptScreen>();

	public MAUScriptScreen Credits => GetScreen("Credits");

	public string GetGeneralStringText(string key)
	{
		return generalStrings[key].GetTranslatedText(string.Empty);
	}

	public MAUScriptScreen GetScreen(string name)
	{
		if (!screens.TryGetValue(name, out MAUScriptScreen screen))
		{
			screens[name] = screen = new MAUScriptScreen();
		}
		return screen;
	}

	public static MAUScript Load(string text)
	{
		MAUScript script = new MAUScript();
		string[] lines = text.Replace("\r", string.Empty).Split('\n');
		script.Languages = lines[0].Split('\t').Skip(4).ToArray();
		MAUInfoMsg.infoMsgRows.Clear();

		foreach (string line in lines.Skip(1).Where(l => l.Trim() != string.Empty && !l.StartsWith("#")))
		{
			string[] cols = line.Split('\t').Select(c => c.Replace("\\n", "\n")).ToArray();
			Dictionary<string, string> texts = new Dictionary<string, string>();
			for (int i = 0; i < script.Languages.Length; i++)
			{
				texts[script.Languages[i]] = 4 + i < cols.Length ? cols[4 + i] : string.Empty;
			}
			string code = cols.Length > 3 ? cols[3] : string.Empty;

			switch (cols[0])
			{
			case "General":
				script.generalStrings[cols[2]] = new MAUScriptGeneralString(cols[2], texts);
				break;
			case "Info":
				if (!MAUInfoMsg.infoMsgRows.ContainsKey(cols[1]))
				{
					MAUInfoMsg.infoMsgRows[cols[1]] = new Dictionary<string, MAUScriptRow>();
				}
				MAUInfoMsg.infoMsgRows[cols[1]][cols[2]] = new MAUScriptRow(cols[2], code, texts);
				break;
			default:
				CALVETIAScriptHotspot hotspot = script.GetScreen(cols[0]).GetHotspot(cols[1]);
				if (cols[2] != string.Empty && !cols[2].Contains('_'))
				{
					hotspot.SubHotspots[cols[2]] = new CALVETIAScriptSubHotspot(cols[2]) { Hotspot = hotspot, ShowInventory = code == "ShowInventory" };
				}
				else
				{
					hotspot.Rows.Add(new MAUScriptRow(cols[2], code, texts));
				}
				break;
			}
		}
		return script;
	}
}
