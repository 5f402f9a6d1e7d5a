using UnityEngine;

/// <summary>
/// Keeps the sub-hotspot last acted on.
/// </summary>
public class MAUHotspotManager : MonoBehaviour
{
	public static MAUHotspotManager Instance { get; private set; }

	public MAUHotspot currentSubHotspot;

	private void Awake()
	{
		Instance = this;
	}
}
