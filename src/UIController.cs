using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
	// The scene sets one font for each language.
	public Dictionary<string, Font> languageFonts = new Dictionary<string, Font>();
	public MAUDialogCanvasInfo dialogCanvasInfo;
	public MAUMenuWindowManager MenuWindowManager;
	public Image m_pauseGraph;
	public MAUCursor Cursor;
	public MAUGamePadUI GamePadUI;
	public MAUDialogCanvas godDialogCanvas;
	public MAUViewportUI ViewportUI;
	public MAUStoryBoard StoryBoard;

	public bool IsStoryBoardOpened => StoryBoard != null && StoryBoard.gameObject.activeInHierarchy;

	// It holds the full-screen video that is playing, if any.
	public string FullScreenVideo { get; set; }

	public Font GetLanguageFont()
	{
		return languageFonts[MAUWorld.Instance.LanguageManager.CurrentLanguage];
	}
}
