/*
 * Runs the menu windows through timed frames on a freshly built world: the credits, the graphics
 * quality and the demo's final screen. The constructor points persistentDataPath at a temporary
 * folder and deletes config.txt before it builds the world. Every test therefore starts without a
 * saved config, and the graphics test can see whether one is written. Window<T> casts an entry of
 * the manager's windows table to its concrete class.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Frames;

public class MenuTests
{
	readonly MAUWorld world;
	MAUMenuWindowManager Menus => world.UIController.MenuWindowManager;

	public MenuTests()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameMenuTests");
		Directory.CreateDirectory(Application.persistentDataPath);
		File.Delete(Path.Combine(Application.persistentDataPath, "config.txt"));
		world = GameHost.BuildWorld();
	}


	T Window<T>(MAUMenuWindowManager.Window window) where T : MAUMenuWindow => (T) Menus.windows[window];

	[Fact]
	public void CreditsPlayScrollPauseAndGoBackToMain()
	{
		MAUMenuWindowCredits credits = Window<MAUMenuWindowCredits>(MAUMenuWindowManager.Window.Credits);
		bool? finished = null;
		// The handler stores the flag the event passes, so the test can check it was raised with
		// true.
		Menus.EndCreditsFinished += completed => finished = completed;
		Menus.Show(MAUMenuWindowManager.Window.Credits);
		Run(1);
		// After 1 s the intro video Credits_Begin plays with input locked. By 5.5 s the scrolling
		// credits show and input is free again.
		Assert.Equal("Credits_Begin", world.UIController.FullScreenVideo);
		Assert.True(world.LockInput);
		Run(4.5f);
		Assert.True(credits.IsShowingCredits);
		Assert.False(world.LockInput);

		Text[] texts = credits.Content.GetComponentsInChildren<Text>();
		Text director = texts.Single(t => t.text == "Game Director");
		Assert.Equal(TextAnchor.MiddleCenter, director.alignment);
		Text title = texts.Single(t => t.text == "Art and\nAnimation\nDirection");
		Text names = texts.Single(t => t.text == "Marta Placeholder");
		// Titles pivot on their top-right corner and names on their top-left.
		Assert.Equal(new Vector2(1, 1), title.rectTransform.pivot);
		Assert.Equal(new Vector2(0, 1), names.rectTransform.pivot);
		// Two title lines of 32 px push the names down, less the title's 8 px offset
		Assert.Equal(title.rectTransform.anchoredPosition.y + 8 - 64, names.rectTransform.anchoredPosition.y);
		Assert.Equal(4, credits.Content.GetComponentsInChildren<Image>().Count(i => i.sprite != null));

		Run(10);
		// After 10 more seconds the scroll is between 0.3 and 0.6; its normalized y falls toward 0
		// as the credits play.
		float position = credits.scroll.normalizedPosition.y;
		Assert.InRange(position, 0.3f, 0.6f);
		// A pointer down pauses the credits, so 5 s later the position is unchanged. A second
		// pointer down resumes them, and after 12 s they reach the bottom and Credits_End plays.
		credits.OnPointerDown(null);
		Run(5);
		Assert.Equal(position, credits.scroll.normalizedPosition.y);
		credits.OnPointerDown(null);
		Run(12);
		Assert.InRange(credits.scroll.normalizedPosition.y, 0, 0.01f);
		Assert.Equal("Credits_End", world.UIController.FullScreenVideo);
		// Five seconds later the manager is back on the Main window, and EndCreditsFinished has
		// reported true.
		Run(5);
		Assert.True(Menus.IsShowing && Menus.windows[MAUMenuWindowManager.Window.Main].IsShown);
		Assert.True(finished);
	}

	[Fact]
	public void CreditsPauseWithAcceptInGamePadMode()
	{
		MAUMenuWindowCredits credits = Window<MAUMenuWindowCredits>(MAUMenuWindowManager.Window.Credits);
		world.InputMode = MAUInputMode.GamePad;
		Menus.Show(MAUMenuWindowManager.Window.Credits);
		// Six seconds passes the intro, which ends by 5.5 s.
		Run(6);
		// The first press shows the hints, the second pauses
		for (int i = 0; i < 2; i++)
		{
			Input.PressButton("Accept");
			Run(0.1f);
			Input.ReleaseButton("Accept");
			Run(0.1f);
		}
		Assert.True(credits.IsPaused);
		// In gamepad mode a pointer down does not resume the credits, so they stay paused.
		credits.OnPointerDown(null);
		Assert.True(credits.IsPaused);
	}

	[Fact]
	public void EndGameCreditsEndBackAtKickStart()
	{
		// With IsShowingEndCredits set, finishing the credits loads KickStart. The test's world
		// then counts as null, being destroyed, while a new MAUWorld.Instance exists with its menu
		// hidden.
		Menus.IsShowingEndCredits = true;
		Menus.Show(MAUMenuWindowManager.Window.Credits);
		Run(30);
		Assert.Equal("KickStart", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.True(world == null && MAUWorld.Instance != null);
		Assert.False(MAUWorld.Instance.UIController.MenuWindowManager.IsShowing);
	}

	[Fact]
	public void GraphicsSavesAChangedQualityAndShowsTheRestartMessage()
	{
		MAUMenuWindowGraphics graphics = Window<MAUMenuWindowGraphics>(MAUMenuWindowManager.Window.Graphics);
		string configFile = Path.Combine(Application.persistentDataPath, "config.txt");
		Menus.Show(MAUMenuWindowManager.Window.Graphics);
		Run(0.5f);
		// HighButton is selected because no config exists yet. Leaving the window unchanged writes
		// no config.txt.
		Assert.Equal("HighButton", graphics.buttonGroup.Selected);

		Menus.Show(MAUMenuWindowManager.Window.Main);
		Run(0.5f);
		Assert.False(File.Exists(configFile));

		Menus.Show(MAUMenuWindowManager.Window.Graphics);
		Run(0.5f);
		// After VeryHigh and then Ultra, leaving the window saves VeryHigh, not Ultra, as the
		// file's whole text. It also shows the restart message and locks menu input until that
		// message is accepted.
		graphics.OnQualityClicked("VeryHigh");
		graphics.OnQualityClicked("Ultra");
		Menus.Show(MAUMenuWindowManager.Window.Main);
		Assert.Equal("VeryHigh", File.ReadAllText(configFile));
		Assert.Equal("Restart the game to apply the changes", world.UIController.dialogCanvasInfo.text.text);
		Assert.True(Menus.InputLocked);
		world.UIController.dialogCanvasInfo.Accept();
		Assert.False(Menus.InputLocked);
		// A second world built afterwards reads config.txt and gets VeryHigh, so the choice
		// survives a restart.
		Assert.Equal(MAUGraphicQuality.VeryHigh, GameHost.BuildWorld().GetComponent<MAUSavedGamesManager>().config.GetGraphicQuality());
	}

	[Fact]
	public void DemoFinalFadesTheTextAndQuitsOnAKey()
	{
		Text text = Window<MAUMenuWindowDemoFinalWindow>(MAUMenuWindowManager.Window.DemoFinal).text;
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Menus.Show(MAUMenuWindowManager.Window.DemoFinal);
		Run(0.1f);
		Assert.True(world.LockInput);
		// While the demo's final screen shows, input is locked and the close button is hidden.
		Assert.False(Menus.buttonClose.activeSelf);
		// By 3.6 s the text has faded in to white. Five more seconds without input do not quit,
		// and any key then fades the text to clear and quits within 4 s.
		Run(3.5f);
		Assert.Equal(Color.white, text.color);
		Run(5);
		Assert.False(quit);
		Input.PressAnyKey();
		Run(4);
		// The handler comes off the static event before the asserts, so a failure leaves no
		// handler behind.
		Application.quitting -= onQuit;
		Assert.Equal(Color.clear, text.color);
		Assert.True(quit);
	}
}
