/*
 * Builds the game's objects in code and registers them as scenes. BuildWorld clears the engine,
 * registers a prefab and four scene builders, then loads KickStart. KickStart makes a World object
 * that holds the managers, with the UI pieces under it. M04 makes a room's script, settings,
 * sounds and hotspots. Nearly every piece goes through Build, which adds one component to a new
 * inactive object, lets a callback fill its fields, then activates the object, so Awake and
 * OnEnable already see those fields. Order matters wherever one piece refers to another: a
 * reference can only be set once its target exists, and fields set after Build returns are absent
 * during Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the objects that the game's scenes hold.
/// </summary>
public static class GameHost
{
	/// <summary>
	/// This is 1/60 s, so sixty Engine.RunFrame calls with it move Time.time on by one second.
	/// </summary>
	public const float FrameTime = 1 / 60f;

	/// <summary>
	/// Starts a new run: registers the scenes and the inventory item's prefab, then loads KickStart,
	/// the scene the game starts in.
	/// </summary>
	public static MAUWorld BuildWorld()
	{
		// Destroys whatever an earlier run left and zeroes the clock, so a second call starts from
		// an empty world.
		Engine.Reset();
		Resources.Register("UI/InventoryItem", () => new GameObject("InventoryItem", typeof(Image), typeof(MAUInventoryItem)));
		SceneManager.Register("KickStart", BuildKickStart);
		SceneManager.Register("M04", BuildM04);
		// These two scenes hold only an empty MAUSceneSettings.
		SceneManager.Register("M03_Well", () => Build<MAUSceneSettings>("SceneSettings"));
		SceneManager.Register("N06_Cell_Chandelier", () => Build<MAUSceneSettings>("SceneSettings"));
		SceneManager.LoadScene("KickStart");
		return MAUWorld.Instance;
	}

	/// <summary>
	/// KickStart builds the world and what it keeps across scenes: the UI controller and a font
	/// for each language, the sound controller and the music, saved games, the input reader, the
	/// veil, the message box, the floating texts, the viewports, the menu windows and the
	/// inventory bar.
	/// </summary>
	static void BuildKickStart()
	{
		GameObject worldObject = new GameObject("World");
		// World stays inactive while its components are added, so none wakes until World is
		// activated. By then all its sibling components exist, and UIController, SoundController
		// and Cursor are already assigned.
		worldObject.SetActive(false);
		MAUWorld world = worldObject.AddComponent<MAUWorld>();
		UIController ui = world.UIController = worldObject.AddComponent<UIController>();
		// Keys are language names, because MAUMenuWindowManager.GetLanguageFont looks a font up by
		// the name of a MAULanguage value.
		ui.languageFonts["English"] = new Font("LiberationSans");
		ui.languageFonts["Spanish"] = new Font("LiberationSerif");
		world.SoundController = worldObject.AddComponent<MAUSoundController>();
		worldObject.AddComponent<MAUSavedGamesManager>();
		worldObject.AddComponent<MAUFloatingTextManager>();
		worldObject.AddComponent<MAUViewportManager>();
		worldObject.AddComponent<MAUDialogManager>();
		ui.Cursor = worldObject.AddComponent<MAUCursor>();
		worldObject.AddComponent<MAUButtonsMapping>();
		worldObject.AddComponent<MAUHotspotManager>();
		MAUInventoryManager inventories = worldObject.AddComponent<MAUInventoryManager>();
		worldObject.SetActive(true);

		// Everything below is parented to World, which is now active, so Build wakes each piece as
		// it is made.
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
		// The windows go in after Menus has woken, so its Awake sees an empty dictionary. They
		// must be in before Show, which indexes the dictionary by window.
		menus.windows[MAUMenuWindowManager.Window.Main] = Build<MAUMenuWindow>("Main", null, menus.transform);
		menus.windows[MAUMenuWindowManager.Window.Graphics] = Build<MAUMenuWindowGraphics>("Graphics", g => g.buttonGroup = Build<MAUMenuButtonGroup>("Qualities", null, root), menus.transform);
		menus.windows[MAUMenuWindowManager.Window.DemoFinal] = Build<MAUMenuWindowDemoFinalWindow>("DemoFinal", d => d.text = Build<MAUTranslateText>("DemoText", t => t.translate = "PressToContinue", d.transform).GetComponent<Text>(), menus.transform);
		menus.windows[MAUMenuWindowManager.Window.Credits] = Build<MAUMenuWindowCredits>("Credits", c =>
		{
			c.scroll = Build<ScrollRect>("Scroll", null, c.transform);
			c.scroll.content = new GameObject("Content", typeof(RectTransform)).transform as RectTransform;
			c.scroll.content.SetParent(c.scroll.transform);
			c.borderFades = new[] { Build<Image>("BorderTop", null, c.transform), Build<Image>("BorderBottom", null, c.transform) };
			c.raycastTarget = Build<Image>("RaycastTarget", null, c.transform).gameObject;
			c.time = 20;
			c.settingsBeginVideo = c.endGameBeginVideo = "Credits_Begin";
			c.settingsEndVideo = c.endGameEndVideo = "Credits_End";
		}, menus.transform);
		// Each window has woken under the active Menus. Hiding them all leaves none on screen
		// until a Show call picks one.
		foreach (MAUMenuWindow window in menus.windows.Values)
		{
			window.gameObject.SetActive(false);
		}

		world.InventoryViewer = Build<MAUInventoryViewer>("InventoryViewer", null, root);
		world.PlayerViewports = new[] { Build<MAUViewport3D>("PlayerViewport1", null, root) };
		world.PlayerViewports[0].gameObject.SetActive(false);
		ui.GamePadUI = Build<MAUGamePadUI>("GamePadUI", g => g.MiniA = Build<MAUGamePadIcon>("MiniA", null, g.transform), root);
		ui.godDialogCanvas = Build<MAUDialogCanvas>("GodDialogCanvas", d =>
		{
			d.imageBalloon = Build<Image>("Balloon", null, d.transform);
			// The text object is built as a ContentSizeFitter set to preferred size both ways, and
			// its Text is fetched back from the same object. It sits inside the balloon, so hiding
			// the balloon below hides it too.
			d.text = Build<ContentSizeFitter>("Text", f =>
			{
				f.gameObject.AddComponent<Text>();
				f.horizontalFit = f.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
			}, d.imageBalloon.transform).GetComponent<Text>();
			d.imageBalloon.gameObject.SetActive(false);
			d.balloonPeak = Build<CALVETIABalloonPeak>("BalloonPeak", null, d.transform);
		}, root);
		ui.ViewportUI = Build<MAUViewportUI>("ViewportUI", v =>
		{
			v.HotspotsController = Build<MAUHotspotsController>("Hotspots", null, v.transform);
			v.ViewportButtonsController = Build<MAUViewportButtonsController>("ViewportButtons", null, v.transform);
			v.ViewportButtonsControllerClose = Build<MAUViewportButtonsController>("ViewportButtonClose", null, v.transform);
		}, root);
		// MAUInventoryManager woke when World was activated, so its inventories arrive only after
		// its Awake.
		inventories.inventories = new[] { BuildInventory(root) };
		// Set going: it plays once a scene it is available on loads
		Build<MAUChannelMusic>("Catacombs", m =>
		{
			m.fragments = new[] { Resources.Load<AudioClip>("Sounds/Catacombs_1"), Resources.Load<AudioClip>("Sounds/Catacombs_2") };
			m.scenesAvailableOn = new List<string> { "M04" };
			m.state = MAUChannel.MAUChannelState.Waiting;
		}, root);
	}

	static Transform Point(string name, Vector3 position)
	{
		// A bare object with no parent, so its position is also its local position.
		Transform point = new GameObject(name).transform;
		point.position = position;
		return point;
	}

	/// <summary>
	/// The room M04: its script and points, the player, the exit block, the ambience, and the
	/// hotspots, those that open a viewport holding their sub-hotspots.
	/// </summary>
	static void BuildM04()
	{
		// Built first because the scene settings below refer to it.
		M04 script = Build<M04>("M04", m =>
		{
			m.Drawer = new GameObject("Drawer");
			m.DrawerPosClosed = Point("DrawerPosClosed", new Vector3(0, 1, 0));
			m.DrawerPosOpen = Point("DrawerPosOpen", new Vector3(0, 1, 0.4f));
			m.m_johnEntersPoint = Point("JohnEntersPoint", new Vector3(2, 0, 0));
			m.m_goingToM03 = Point("GoingToM03", new Vector3(-2, 0, 0));
			m.m_johnExitPoint = Point("JohnExitPoint", new Vector3(-4, 0, 0));
			m.m_mirrorPlayer_AVPro = Build<MAUPlayVideo>("MirrorPlayer_AVPro");
			m.m_mirrorPlayer_PS4 = Build<MAUPlayVideo>("MirrorPlayer_PS4");
			m.m_mirrorPlayer_Xbox = Build<MAUPlayVideo>("MirrorPlayer_Xbox");
			m.M04_reverbZone = new GameObject("ReverbZone").AddComponent<AudioReverbZone>();
		});
		Build<MAUSceneSettings>("SceneSettings", s =>
		{
			s.script = script;
			s.players = new[] { Build<MAUCharacter>("John_Catacumbas") };
			s.entryPoints = new[] { Point("Entry0", new Vector3(6, 0, 0)) };
		});
		// ExitBlock exists only as an inactive, empty object.
		new GameObject("ExitBlock").SetActive(false);
		Build<MAUChannel>("Ambience", c =>
		{
			c.soundType = MAUSoundType.Ambience;
			// GetComponent gives null unless adding MAUChannel also added an AudioSource.
			c.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Sounds/Ambience_M04");
		});

		// The mirror's visions: one at a time is enabled
		foreach (MAUHotspot vision in Hotspot("Mirror", "JohnKid", "TibetBald", "JohnScriptorium", "Choke", "JohnChurch", "JohnInterview", "TibetHair", "JohnCatacombs").viewport.GetComponentsInChildren<MAUHotspot>())
		{
			// The visions come from GetComponentsInChildren on the hidden viewport. Each vision's
			// own object is active, so all eight are found, and each starts disabled.
			vision.enabled = false;
		}
		Transform table = Hotspot("Table", "Lamp", "Drawer", "Letter", "Skeleton").viewport.transform;
		// Y1Texture is made without a parent, moved under the table's viewport, then found there
		// by name and hidden.
		new GameObject("Y1Texture").transform.SetParent(table);
		table.FindChild("Y1Texture").gameObject.SetActive(false);
		Build<Animator>("Drawer_Inside", a => a.states["DrawerOpen"] = new StateMachineBehaviour[0], table);
		Hotspot("Column", "Text", "Candles", "Triangle");
		Hotspot("TriangleAmp", "OnOpen");
		Build<MAUHotspot>("ExitM03");
	}

	// A hotspot whose viewport holds its sub-hotspots
	static MAUHotspot Hotspot(string name, params string[] subHotspots)
	{
		MAUViewport3D viewport = Build<MAUViewport3D>(name + "Viewport");
		// The viewport is hidden before its sub-hotspots are added, so they do not wake until it
		// is shown.
		viewport.gameObject.SetActive(false);
		foreach (string sub in subHotspots)
		{
			// Each is named after the parent and the sub: Hotspot("Table", "Lamp") makes
			// Table_Lamp under TableViewport.
			Build<MAUHotspot>(name + "_" + sub, null, viewport.transform);
		}
		// The hotspot is built last, so its viewport is assigned before it wakes.
		return Build<MAUHotspot>(name, h => h.viewport = viewport);
	}

	/// <summary>
	/// The bar: 5 item slots of 168 px and their 12 px margins, the player's button, then 5 info
	/// item slots.
	/// </summary>
	static MAUInventory BuildInventory(Transform root)
	{
		return Build<MAUInventory>("Inventory", i =>
		{
			// The repeat component shares the inventory's object and wakes along with it.
			i.gameObject.AddComponent<MAUGamepadContinuousDisplacement>();
			((RectTransform) i.transform).sizeDelta = new Vector2(1920, 200);
			// The bar is 1920 wide: items row 864, players 192, info row 864. Each x offset is the
			// previous offset plus the previous width, giving 0, 864 and 1056.
			i.inventoryScrollRect = BuildItemsRow("ItemsScroll", 0, i.transform);
			i.m_ItemsScroll = (RectTransform) i.inventoryScrollRect.transform;
			i.m_ItemsScrollContent = i.inventoryScrollRect.content.gameObject;
			i.Players = Build<MAUInventoryPlayers>("Players", p =>
			{
				// The back reference is set before Players wakes. SetInteractable reads the
				// inventory's alpha through it.
				p.inventory = i;
				p.buttons = new[] { Build<Image>("Player1", null, p.transform) };
				((RectTransform) p.transform).sizeDelta = new Vector2(192, 200);
				p.transform.localPosition = new Vector3(864, 0, 0);
			}, i.transform);
			i.PlayersRect = (RectTransform) i.Players.transform;
			i.infoItemsScrollRect = BuildItemsRow("InfoItemsScroll", 1056, i.transform);
			i.m_InfoItemsScroll = (RectTransform) i.infoItemsScrollRect.transform;
			i.m_InfoItemsScrollContent = i.infoItemsScrollRect.content.gameObject;
			i.eventsWall = Build<Image>("EventsWall", null, i.transform).gameObject;
			i.eventsWall.SetActive(false);
		}, root);
	}

	static MAUScrollRect BuildItemsRow(string name, float x, Transform parent)
	{
		return Build<MAUScrollRect>(name, s =>
		{
			((RectTransform) s.transform).sizeDelta = new Vector2(864, 168);
			s.transform.localPosition = new Vector3(x, 0, 0);
			s.content = new GameObject(name + "Content", typeof(RectTransform)).transform as RectTransform;
			s.content.SetParent(s.transform);
			// The content starts 24 wide, which is the two 12 px margins with no item yet. The
			// row's 864 is 5 × 168 plus those margins.
			s.content.sizeDelta = new Vector2(24, 168);
		}, parent);
	}

	/// <summary>
	/// Adds a component to a new object, sets its fields, then wakes it as a scene load would.
	/// </summary>
	public static T Build<T>(string name, System.Action<T> configure = null, Transform parent = null) where T : Component
	{
		// Every object gets a RectTransform, even non-UI ones such as the room's script.
		GameObject gameObject = new GameObject(name, typeof(RectTransform));
		// The object stays inactive while its component is added and configured, so Awake runs
		// only at the SetActive below, after configure.
		gameObject.SetActive(false);
		gameObject.transform.SetParent(parent);
		T component = gameObject.AddComponent<T>();
		configure?.Invoke(component);
		// Under an inactive parent, such as a hidden viewport, the object stays asleep after this
		// line until the parent is shown.
		gameObject.SetActive(true);
		return component;
	}
}
