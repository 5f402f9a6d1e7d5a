using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the objects that the game's scenes hold.
/// </summary>
public static class GameHost
{
	public const float FrameTime = 1 / 60f;

	/// <summary>
	/// Starts a new run with the world and what it keeps across scenes: the UI controller and a
	/// font for each language, the sound controller, saved games, the veil, the message box, the
	/// floating texts, the viewports and the menu windows.
	/// </summary>
	public static MAUWorld BuildWorld()
	{
		Engine.Reset();
		GameObject worldObject = new GameObject("World");
		worldObject.SetActive(false);
		MAUWorld world = worldObject.AddComponent<MAUWorld>();
		UIController ui = world.UIController = worldObject.AddComponent<UIController>();
		ui.languageFonts["English"] = new Font("LiberationSans");
		ui.languageFonts["Spanish"] = new Font("LiberationSerif");
		world.SoundController = worldObject.AddComponent<MAUSoundController>();
		worldObject.AddComponent<MAUSavedGamesManager>();
		worldObject.AddComponent<MAUFloatingTextManager>();
		worldObject.AddComponent<MAUViewportManager>();
		worldObject.AddComponent<MAUDialogManager>();
		ui.Cursor = worldObject.AddComponent<MAUCursor>();
		worldObject.SetActive(true);

		Transform root = worldObject.transform;
		world.Veil = Build<MAUVeil>("Veil", null, root);
		ui.m_pauseGraph = Build<Image>("PauseGraph", null, root);
		ui.dialogCanvasInfo = Build<MAUDialogCanvasInfo>("DialogCanvasInfo", d => d.text = Build<Text>("Message", null, root), root);
		ui.dialogCanvasInfo.gameObject.SetActive(false);
		MAUMenuWindowManager menus = ui.MenuWindowManager = Build<MAUMenuWindowManager>("Menus", m =>
		{
			m.buttonClose = Build<Image>("ButtonClose", null, root).gameObject;
			m.buttonBack = Build<Image>("ButtonBack", null, root).gameObject;
		}, root);
		menus.windows[MAUMenuWindowManager.Window.Main] = Build<MAUMenuWindow>("Main", null, menus.transform);
		menus.windows[MAUMenuWindowManager.Window.Graphics] = Build<MAUMenuWindowGraphics>("Graphics", g => g.buttonGroup = Build<MAUMenuButtonGroup>("Qualities", null, root), menus.transform);
		menus.windows[MAUMenuWindowManager.Window.DemoFinal] = Build<MAUMenuWindowDemoFinalWindow>("DemoFinal", d => d.text = Build<Text>("DemoText", null, root), menus.transform);
		menus.windows[MAUMenuWindowManager.Window.Credits] = Build<MAUMenuWindowCredits>("Credits", c =>
		{
			c.scroll = Build<ScrollRect>("Scroll", null, root);
			c.scroll.content = new GameObject("Content", typeof(RectTransform)).transform as RectTransform;
			c.scroll.content.SetParent(c.scroll.transform);
			c.borderFades = new[] { Build<Image>("BorderTop", null, root), Build<Image>("BorderBottom", null, root) };
			c.raycastTarget = Build<Image>("RaycastTarget", null, root).gameObject;
			c.time = 20;
			c.settingsBeginVideo = c.endGameBeginVideo = "Credits_Begin";
			c.settingsEndVideo = c.endGameEndVideo = "Credits_End";
		}, menus.transform);
		foreach (MAUMenuWindow window in menus.windows.Values)
		{
			window.gameObject.SetActive(false);
		}
		return world;
	}

	/// <summary>
	/// Adds a component to a new object, sets its fields, then wakes it as a scene load would.
	/// </summary>
	public static T Build<T>(string name, System.Action<T> configure = null, Transform parent = null) where T : Component
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		gameObject.transform.SetParent(parent);
		T component = gameObject.AddComponent<T>();
		configure?.Invoke(component);
		gameObject.SetActive(true);
		return component;
	}
}
