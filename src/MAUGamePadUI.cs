using UnityEngine;

/// <summary>
/// The gamepad's button icons shown over the UI.
/// </summary>
public class MAUGamePadUI : MonoBehaviour
{
	// The small A is shown on the item or balloon that A acts on.
	public MAUGamePadIcon MiniA;
}
