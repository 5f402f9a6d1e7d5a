using UnityEngine;

/// <summary>
/// The settings of the scene that is open: its room script, its players and the points where
/// they enter.
/// </summary>
public class MAUSceneSettings : MonoBehaviour
{
	public static MAUSceneSettings Instance { get; private set; }

	// Its methods are called by name.
	public MonoBehaviour script;
	// There is one per player, by number from 1.
	public MAUCharacter[] players = new MAUCharacter[0];
	public Transform[] entryPoints = new Transform[0];

	public bool HasTwoPlayers => players.Length > 1;

	private void Awake()
	{
		Instance = this;
	}
}
