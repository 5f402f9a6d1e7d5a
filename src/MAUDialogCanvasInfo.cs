using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message box: shows a text until the player accepts or cancels it.
/// </summary>
public class MAUDialogCanvasInfo : MonoBehaviour
{
	public enum InfoType
	{
		NORMAL,
	}

	public Text text;

	private System.Action onAccept;
	private System.Action onCancel;

	public void Show(string message, InfoType type, System.Action accept, System.Action cancel)
	{
		text.text = message;
		onAccept = accept;
		onCancel = cancel;
		gameObject.SetActive(true);
	}

	public void Accept()
	{
		Close(onAccept);
	}

	public void Cancel()
	{
		Close(onCancel);
	}

	private void Close(System.Action action)
	{
		gameObject.SetActive(false);
		action?.Invoke();
	}
}
