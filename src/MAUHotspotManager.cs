using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens hotspots and runs actions on sub-hotspots through the room script of the open scene.
/// Its methods are called by name, prefixed by the scene name's first part ("M04" of "M04_...").
/// It counts openings, the actions on each sub-hotspot and the items used on it.
/// </summary>
public class MAUHotspotManager : MonoBehaviour
{
	public static MAUHotspotManager Instance { get; private set; }

	// It holds the sub-hotspot last acted on.
	public MAUHotspot currentSubHotspot;

	// The counts are kept by "<prefix>_<name>".
	public Dictionary<string, ulong> Counts { get; } = new Dictionary<string, ulong>();
	// It holds the actions refused on each sub-hotspot.
	private HashSet<(string action, string subHotspot)> disabledActions = new HashSet<(string, string)>();

	private static string Prefix => SceneManager.GetActiveScene().name.Split('_')[0];

	private void Awake()
	{
		Instance = this;
	}

	// The counts are those of the open scene.
	public ulong GetCount(string name)
	{
		return Counts.TryGetValue(Prefix + "_" + name, out ulong count) ? count : 0UL;
	}

	public void AddCount(string name)
	{
		Counts[Prefix + "_" + name] = GetCount(name) + 1UL;
	}

	// It gives the name under which an item's uses on a sub-hotspot count.
	public static string ItemUse(string item, string subHotspot)
	{
		return item + ">" + subHotspot;
	}

	// It runs the room script's method <prefix>_<name>, when it has one.
	public void RunScript(string name)
	{
		MonoBehaviour script = MAUSceneSettings.Instance.script;
		if (script != null)
		{
			script.GetType().GetMethod(Prefix + "_" + name)?.Invoke(script, null);
		}
	}

	// It gives the script's data of sub-hotspot "H_S" in the open scene, or null when the
	// script names none.
	public CALVETIAScriptSubHotspot GetScriptSubHotspot(string subHotspot)
	{
		string[] names = subHotspot.Split('_', 2);
		CALVETIAScriptHotspot hotspot = MAUWorld.Instance.Script.GetScreen(Prefix).GetHotspot(names[0]);
		return names.Length > 1 && hotspot.SubHotspots.TryGetValue(names[1], out CALVETIAScriptSubHotspot found) ? found : null;
	}

	// The hotspot is found whether it is active or not.
	public MAUHotspot GetHotspot(string name)
	{
		return Resources.FindObjectsOfTypeAll<MAUHotspot>().First(h => h.gameObject.name == name);
	}

	/// <summary>
	/// Opens its viewport, counts H_OnOpen, then runs H and H_OnOpen.
	/// </summary>
	public void OpenHotspot(string name, bool unused)
	{
		MAUHotspot hotspot = GetHotspot(name);
		if (!hotspot.enabled)
		{
			return;
		}
		if (hotspot.viewport != null)
		{
			MAUViewportManager.Instance.Open(hotspot.viewport);
		}
		AddCount(name + "_OnOpen");
		RunScript(name);
		RunScript(name + "_OnOpen");
	}

	public void SetActionEnabled(string action, string subHotspot, bool enabled)
	{
		if (enabled)
		{
			disabledActions.Remove((action, subHotspot));
		}
		else
		{
			disabledActions.Add((action, subHotspot));
		}
	}

	/// <summary>
	/// Acts on sub-hotspot H_S with a verb (Enable) or an item key. A refused action shows
	/// forbidden; else it is counted (an item's use, or the sub-hotspot's activation) and the
	/// dialog manager runs the script's rows <prefix>_H_S_X_n in ascending n, each with the
	/// text of row S_X_n of hotspot H, where X is the action or joins it with other item keys.
	/// </summary>
	public void DoAction(string subHotspot, string action)
	{
		MAUHotspot hotspot = GetHotspot(subHotspot);
		if (!hotspot.enabled)
		{
			return;
		}
		if (disabledActions.Contains((action, subHotspot)))
		{
			MAUSL.ShowForbidden(action);
			return;
		}
		currentSubHotspot = hotspot;
		bool isItem = MAUInventoryManager.Instance.ItemKeys.Contains(action);
		AddCount(isItem ? ItemUse(action, subHotspot) : subHotspot);

		MonoBehaviour script = MAUSceneSettings.Instance.script;
		string[] names = subHotspot.Split('_', 2);
		List<MAUScriptRow> texts = MAUWorld.Instance.Script.GetScreen(Prefix).GetHotspot(names[0]).Rows;
		string rowPrefix = Prefix + "_" + subHotspot + "_";
		List<MAUDialogManager.DialogRow> rows = new List<MAUDialogManager.DialogRow>();
		foreach (MethodInfo method in script.GetType().GetMethods().Where(m => m.Name.StartsWith(rowPrefix)))
		{
			string row = method.Name.Substring(rowPrefix.Length);
			int split = row.LastIndexOf('_');
			if (split > 0 && int.TryParse(row.Substring(split + 1), out int number) && Joins(row.Substring(0, split), action))
			{
				rows.Add(new MAUDialogManager.DialogRow
				{
					number = number,
					method = () => method.Invoke(script, null),
					text = texts.FirstOrDefault(t => t.Key == names[1] + "_" + row),
				});
			}
		}
		MAUDialogManager.Instance.RunRows(rows.OrderBy(r => r.number));
	}

	// It tells whether the action name is the action, or item keys joined that hold it.
	private static bool Joins(string name, string action)
	{
		if (name == action)
		{
			return true;
		}
		List<string> keys = new List<string>();
		while (name.Length > 0)
		{
			string key = MAUInventoryManager.Instance.ItemKeys.FirstOrDefault(name.StartsWith);
			if (key == null)
			{
				return false;
			}
			keys.Add(key);
			name = name.Substring(key.Length);
		}
		return keys.Contains(action);
	}
}
