using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message box: shows a text until the player accepts it.
/// </summary>
public class MAUDialogCanvasInfo : MonoBehaviour
{
	public enum InfoType
	{
		NORMAL,
	}

	public Text text;

	private System.Action onAccept;

	public void Show(string message, InfoType type, System.Action accept)
	{
		text.text = message;
		onAccept = accept;
		gameObject.SetActive(true);
	}

	public void Accept()
	{
		gameObject.SetActive(false);
		if (onAccept != null)
		{
			onAccept();
		}
	}
}
