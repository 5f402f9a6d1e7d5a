using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
	// Set by the scene: one font for each language
	public Dictionary<string, Font> languageFonts = new Dictionary<string, Font>();
	public MAUDialogCanvasInfo dialogCanvasInfo;
	public MAUMenuWindowManager MenuWindowManager;
	public Image m_pauseGraph;
	public MAUCursor Cursor;

	// The full-screen video that is playing, if any
	public string FullScreenVideo { get; set; }

	public Font GetLanguageFont()
	{
		return languageFonts[MAUWorld.Instance.LanguageManager.CurrentLanguage];
	}
}
