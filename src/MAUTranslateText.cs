/*
 * Sets a UI Text's font and string from the info-message table, keyed by the translate field and
 * the current input mode's name, whenever the object starts or is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class MAUTranslateText : MonoBehaviour {
	public string translate;

	private Text text;

	#region Mono

	private void Awake() {
		text = GetComponent<Text>();
	}

	private void Start() {
		Translate();
	}

	private void OnEnable() {
		Translate();
	}

	#endregion

	private void Translate() {
		if (text != null) {
			text.font = MAUWorld.Instance.UIController.GetLanguageFont();
			text.text = MAUInfoMsg.infoMsgRows[translate][MAUWorld.Instance.InputMode.ToString()].GetTranslatedText(string.Empty);	
		}
	}

}
