using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The canvas of a speaker's dialog and its balloon.
/// </summary>
public class MAUDialogCanvas : MonoBehaviour
{
	public Image imageBalloon;
}
