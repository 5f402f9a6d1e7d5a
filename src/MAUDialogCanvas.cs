using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The canvas of a speaker's dialog: its balloon shows a phrase, as wide as its text, and the
/// balloon's tip is placed by that width.
/// </summary>
public class MAUDialogCanvas : MonoBehaviour
{
	public Image imageBalloon;
	// The text sits on the balloon and is sized to its content.
	public Text text;
	public CALVETIABalloonPeak balloonPeak;
	// The tip's offset is a part of the balloon's width.
	public float peakOffset = 0.25f;

	private Coroutine placingPeak;

	/// <summary>
	/// Shows the row's text in the current language; in GamePad mode, while a conversation shows,
	/// the gamepad's A sits on the balloon.
	/// </summary>
	public void Show(MAUScriptRow row)
	{
		text.font = MAUWorld.Instance.UIController.GetLanguageFont();
		text.text = row.GetTranslatedText(string.Empty);
		imageBalloon.gameObject.SetActive(true);
		if (MAUWorld.Instance.InputMode == MAUInputMode.GamePad && MAUDialogManager.Instance.IsShowingConversation)
		{
			MAUGamePadIcon miniA = MAUWorld.Instance.UIController.GamePadUI.MiniA;
			miniA.transform.SetParent(imageBalloon.transform);
			miniA.Show(true);
		}
		placingPeak = StartCoroutine(PlacePeak());
	}

	// The text is sized in the frame after it is set.
	private IEnumerator PlacePeak()
	{
		yield return null;
		imageBalloon.rectTransform.SetWidth(text.rectTransform.GetWidth());
		balloonPeak.Show(imageBalloon.rectTransform.GetWidth(), peakOffset);
	}

	public void Hide()
	{
		StopCoroutine(placingPeak);
		imageBalloon.gameObject.SetActive(false);
		balloonPeak.Hide();
	}
}
