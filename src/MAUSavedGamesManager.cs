using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Saves the world's incidents and the hotspot counts to a file under the persistent data path
/// and loads them back.
/// </summary>
public class MAUSavedGamesManager : MonoBehaviour
{
	public static MAUSavedGamesManager Instance { get; private set; }

	private static string AutoSavePath => Path.Combine(Application.persistentDataPath, "autosave.txt");
	private static string ConfigPath => Path.Combine(Application.persistentDataPath, "config.txt");

	public MAUConfig config = new MAUConfig();
	public MAUSavedGameSlot currentSlot = new MAUSavedGameSlot();

	private void Awake()
	{
		Instance = this;
		if (File.Exists(ConfigPath))
		{
			config.graphicQuality = File.ReadAllText(ConfigPath).Trim();
		}
	}

	public void SaveConfig()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(ConfigPath, config.graphicQuality);
	}

	/// <summary>
	/// One incident per line: its name and state, and for a sound its channel's fields; then one
	/// count per line, after "Count".
	/// </summary>
	public void AutoSaveSceneChanged()
	{
		List<string> lines = new List<string>();
		foreach (MAUIncident incident in MAUWorld.Instance.Incidents)
		{
			string line = incident.Name + "\t" + incident.State;
			if (incident is MAUIncidentSound sound)
			{
				line += "\t" + string.Join("\t", sound.soundType, sound.suspended, sound.fragmentIndex, sound.channelState, sound.time.ToString(CultureInfo.InvariantCulture));
			}
			lines.Add(line);
		}
		foreach (KeyValuePair<string, ulong> count in MAUHotspotManager.Instance.Counts)
		{
			lines.Add("Count\t" + count.Key + "\t" + count.Value);
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(AutoSavePath, lines);
	}

	/// <summary>
	/// Restores the incidents and counts of the autosave, then lets every channel take up its saved
	/// state.
	/// </summary>
	public void LoadAutoSave()
	{
		foreach (string[] parts in File.ReadAllLines(AutoSavePath).Select(l => l.Split('\t')))
		{
			if (parts[0] == "Count")
			{
				MAUHotspotManager.Instance.Counts[parts[1]] = ulong.Parse(parts[2]);
			}
			else if (parts.Length > 2)
			{
				new MAUIncidentSound(parts[0], new List<string>())
				{
					soundType = System.Enum.Parse<MAUSoundType>(parts[2]),
					suspended = bool.Parse(parts[3]),
					fragmentIndex = int.Parse(parts[4]),
					channelState = System.Enum.Parse<MAUChannel.MAUChannelState>(parts[5]),
					time = float.Parse(parts[6], CultureInfo.InvariantCulture),
				};
			}
			else if (MAUWorld.Instance.HasIncident(parts[0]))
			{
				MAUWorld.Instance.GetIncident(parts[0]).State = parts[1];
			}
		}
		foreach (MAUChannel channel in MAUWorld.Instance.SoundController.Channels.ToArray())
		{
			channel.DoAfterLoad();
		}
	}
}
