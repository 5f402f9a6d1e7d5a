using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's world: incidents, script texts, input mode and the UI controller.
/// </summary>
public class MAUWorld : MonoBehaviour
{
	public static MAUWorld Instance { get; private set; }

	public UIController UIController;
	public MAUSoundController SoundController;
	public MAUVeil Veil;
	public MAUInputMode InputMode;
	// Input is ignored while it is true.
	public bool LockInput;
	// It holds the number of the player in control, from 1.
	public int CurrentPlayerControl = 1;
	// These are each player's own viewports, by number from 1.
	public MAUViewport3D[] PlayerViewports;
	public MAUInventoryViewer InventoryViewer;

	public MAUCharacter CurrentPlayer => MAUSceneSettings.Instance.players[CurrentPlayerControl - 1];
	// It holds the item chosen to use with a hotspot.
	public MAUInventoryItem CurrentInventoryItem;

	private Dictionary<string, MAUIncident> incidents = new Dictionary<string, MAUIncident>();

	public MAULanguageManager LanguageManager { get; private set; }
	public MAUScript Script { get; private set; }

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		Script = MAUScript.Load(Resources.Load<TextAsset>("Script").text);
		LanguageManager = new MAULanguageManager { CurrentLanguage = Script.Languages[0] };

		// There is one incident per line: its name, then its states, the first being the
		// initial one.
		foreach (string line in Resources.Load<TextAsset>("Incidents").text.Split('\n'))
		{
			string[] parts = line.Trim().Split('\t');
			if (parts[0] != string.Empty && !parts[0].StartsWith("#"))
			{
				new MAUIncident(parts[0], parts.Skip(1).ToList());
			}
		}
	}

	/// <summary>
	/// Takes the veil off the screen after the time.
	/// </summary>
	public void HideVeil(float time, bool unused = false)
	{
		StartCoroutine(HideVeilCoroutine(time));
	}

	private IEnumerator HideVeilCoroutine(float time)
	{
		yield return new WaitForSeconds(time);
		Veil.gameObject.SetActive(false);
	}

	public void OpenPlayerViewport(int player)
	{
		MAUViewportManager.Instance.Open(PlayerViewports[player - 1]);
	}

	public void ShowVeil()
	{
		Veil.gameObject.SetActive(true);
	}

	// It ends the run that is kept, with the world's objects, and loads the scene the game
	// starts in.
	public void GoToKickStart()
	{
		Destroy(gameObject);
		SceneManager.LoadScene("KickStart");
	}

	public void RegisterIncident(MAUIncident incident)
	{
		incidents[incident.Name] = incident;
	}

	public void UnregisterIncident(string name)
	{
		incidents.Remove(name);
	}

	public bool HasIncident(string name)
	{
		return incidents.ContainsKey(name);
	}

	public IEnumerable<MAUIncident> Incidents => incidents.Values;

	public MAUIncident GetIncident(string name)
	{
		return incidents.TryGetValue(name, out MAUIncident incident) ? incident : null;
	}
}
