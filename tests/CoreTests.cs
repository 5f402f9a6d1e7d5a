/*
 * Tests core game services on freshly built worlds: translated labels, the dialog balloon and its
 * peak, messaging by priority with one-shot listeners, and incident states. Frames are advanced by
 * hand with Engine.RunFrame and RunFrames. MAUMessaging and MAUSL are reached statically, so
 * listeners and state outlive a single test object. The assembly attribute turns off parallel test
 * runs, so two tests never touch that shared state at once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoreTests
{
	/// <summary>
	/// xUnit makes a new CoreTests for each test, so every test starts from a world built only for
	/// it.
	/// </summary>
	readonly MAUWorld world = GameHost.BuildWorld();

	[Fact]
	public void TranslateTextFollowsInputModeWhenEnabledAgain()
	{
		// The lambda sets the translation key on the new component. One frame later the label
		// holds its mouse-mode English text and the sans font.
		Text label = GameHost.Build<MAUTranslateText>("Label", t => t.translate = "PressToContinue").GetComponent<Text>();
		Engine.RunFrame(GameHost.FrameTime);
		Assert.Equal("Click to continue", label.text);
		Assert.Equal("LiberationSans", label.font.name);

		world.InputMode = MAUInputMode.GamePad;
		world.LanguageManager.CurrentLanguage = "Spanish";
		// Changing the input mode and the language is not enough on its own. Turning the object
		// off and on again makes the label read both, giving the gamepad wording in Spanish with
		// the serif font.
		label.gameObject.SetActive(false);
		label.gameObject.SetActive(true);
		Assert.Equal("Pulsa A para continuar", label.text);
		Assert.Equal("LiberationSerif", label.font.name);
	}

	[Theory]
	[InlineData(BallonPeakPosition.TopLeft, 50)]
	[InlineData(BallonPeakPosition.TopRight, -50)]
	public void BalloonPeakShiftsByItsSide(BallonPeakPosition position, float x)
	{
		CALVETIABalloonPeak peak = GameHost.Build<CALVETIABalloonPeak>("Peak", p => p.position = position);
		Image image = peak.GetComponent<Image>();
		image.rectTransform.anchoredPosition = new Vector2(7, 30);
		// Before the peak's first frame
		peak.Hide();
		Assert.False(image.enabled);

		// Show(200, 0.25f) moves the peak 200 × 0.25 = 50 to the side: +50 for TopLeft and −50 for
		// TopRight. The y of 30 set above is kept.
		peak.Show(200, 0.25f);
		Assert.Equal(new Vector2(x, 30), image.rectTransform.anchoredPosition);
		Assert.True(image.enabled);
		peak.Hide();
		Assert.False(image.enabled);
	}

	[Fact]
	public void APhraseShowsInTheBalloonWithItsTipPlacedByItsWidth()
	{
		MAUDialogCanvas canvas = world.UIController.godDialogCanvas;
		RectTransform peak = canvas.balloonPeak.GetComponent<Image>().rectTransform;
		world.LanguageManager.CurrentLanguage = "Spanish";
		Engine.RunFrame(GameHost.FrameTime);
		// Feeds the first two rows of the credits hotspot to the dialog manager, each wrapped as a
		// DialogRow. The Spanish language set above gives their wording and font.
		MAUDialogManager.Instance.RunRows(world.Script.Credits.GetRowsFromHotspot("CreditsMelvevio").Take(2).Select(r => new MAUDialogManager.DialogRow { text = r }));
		Engine.RunFrames(2, GameHost.FrameTime);
		Assert.Equal(("Director del juego", "LiberationSerif"), (canvas.text.text, canvas.text.font.name));
		// Half the font size a character, times the tip's offset
		Assert.Equal(18 * 7 * 0.25f, peak.anchoredPosition.x);
		MAUSL.GoToNextDialogRow();
		Engine.RunFrames(2, GameHost.FrameTime);
		// 'Programación' has 12 characters, so for the second row the peak moves 12 × 7 × 0.25 =
		// 21.
		Assert.Equal(("Programación", 12 * 7 * 0.25f), (canvas.text.text, peak.anchoredPosition.x));
		MAUSL.GoToNextDialogRow();
		// Moving on past the last of the two rows hides both the balloon object and the peak's
		// image.
		Assert.False(canvas.imageBalloon.gameObject.activeSelf || canvas.balloonPeak.GetComponent<Image>().enabled);
	}

	[Fact]
	public void MessagingRunsByPriorityAndStopsOnTrue()
	{
		List<string> calls = new List<string>();
		MAUMessaging.Callback low = (e, p) => { calls.Add("low"); return false; };
		MAUMessaging.Callback medium = (e, p) => { calls.Add("medium " + (p == null)); return false; };
		MAUMessaging.Callback high = (e, p) => { calls.Add("high"); return p != null && p.Length > 0 && (bool) p[0]; };
		// Low and High pass false as the last argument, and medium takes the overload's default
		// priority. The expected order shows that this default falls between High and Low.
		MAUMessaging.AddListener(GameEvent.UIFocusChange, low, MAUMessaging.Priority.Low, false);
		MAUMessaging.AddListener(GameEvent.UIFocusChange, medium);
		MAUMessaging.AddListener(GameEvent.UIFocusChange, high, MAUMessaging.Priority.High, false);

		// On a null array high returns false, so medium (which sees p as null) and low run after
		// it.
		MAUMessaging.Send(GameEvent.UIFocusChange, null);
		// With p[0] true, high returns true and stops this send before medium and low.
		MAUMessaging.Send(GameEvent.UIFocusChange, true);
		MAUMessaging.RemoveListener(GameEvent.UIFocusChange, low);
		MAUMessaging.RemoveListener(GameEvent.UIFocusChange, medium);
		MAUMessaging.RemoveListener(GameEvent.UIFocusChange, high);
		// With all three listeners removed, this send calls nothing. The list therefore ends with
		// the single high from the second send.
		MAUMessaging.Send(GameEvent.UIFocusChange);

		Assert.Equal(new[] { "high", "medium True", "low", "high" }, calls);
	}

	[Fact]
	public void OneShotListenerRunsOnceAndDoesNotPileUp()
	{
		int calls = 0;
		MAUMessaging.Callback once = (e, p) => { calls++; return false; };
		// The same one-shot callback is added twice but must not be queued twice. After its first
		// run it is dropped, so two sends give one call.
		MAUMessaging.AddListener(GameEvent.ViewportCloseAnimationEnds, once, true);
		MAUMessaging.AddListener(GameEvent.ViewportCloseAnimationEnds, once, true);

		MAUMessaging.Send(GameEvent.ViewportCloseAnimationEnds);
		MAUMessaging.Send(GameEvent.ViewportCloseAnimationEnds);
		Assert.Equal(1, calls);
	}

	[Fact]
	public void IncidentsStartInTheirFirstState()
	{
		// M04_Drawer reads as Closed before anything sets it, so an incident starts in the first
		// of its states.
		Assert.True(MAUSL.CheckIncidentState("M04_Drawer", "Closed"));
		MAUSL.SetIncident("M04_Drawer", "Open", false);
		Assert.True(MAUSL.CheckIncidentState("M04_Drawer", "Open"));
		Assert.False(MAUSL.CheckIncidentState("M04_Drawer", "Closed"));
		// An unknown incident matches no state instead of throwing.
		Assert.False(MAUSL.CheckIncidentState("NoSuchIncident", "Open"));
	}
}
