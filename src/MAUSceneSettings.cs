using UnityEngine;

/// <summary>
/// The settings of the scene that is open.
/// </summary>
public class MAUSceneSettings : MonoBehaviour
{
	public static MAUSceneSettings Instance { get; private set; }

	public bool HasTwoPlayers;

	private void Awake()
	{
		Instance = this;
	}
}
