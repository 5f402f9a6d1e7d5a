using System.Collections.Generic;
using UnityEngine;

public class UIController : MonoBehaviour
{
	// Set by the scene: one font for each language
	public Dictionary<string, Font> languageFonts = new Dictionary<string, Font>();

	public Font GetLanguageFont()
	{
		return languageFonts[MAUWorld.Instance.LanguageManager.CurrentLanguage];
	}
}
