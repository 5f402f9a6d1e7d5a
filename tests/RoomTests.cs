/*
 * Plays the M04 room through its hotspots, dialogs, items, sounds and scene changes, checking
 * incident states, timings and the autosave. Each test builds a world, clears autosave.txt under a
 * temporary persistentDataPath, opens scene M04|0 and runs 2.1 s, so the entry walk is over before
 * the test acts. Find looks up objects by name, inactive ones too. State reads an incident,
 * Viewport gives the current 3D viewport, and Click sends a pointer click without event data.
 * Dialog runs one action and pages through every row it starts, returning the number at the end of
 * each row key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Frames;

public class RoomTests
{
	readonly MAUWorld world = GameHost.BuildWorld();
	readonly string autosave;


	/// <summary>
	/// First throws when no object has the name, so a missing object fails the test right here.
	/// </summary>
	static GameObject Find(string name) => Resources.FindObjectsOfTypeAll<GameObject>().First(o => o.name == name);

	static MAUViewport3D Viewport => MAUViewportManager.Instance.CurrentViewport;

	string State(string incident) => world.GetIncident(incident).State;

	public RoomTests()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "RoomTests");
		autosave = Path.Combine(Application.persistentDataPath, "autosave.txt");
		Directory.CreateDirectory(Application.persistentDataPath);
		// Deleting the file lets the tests see when the room writes it again.
		File.Delete(autosave);
		Run(0.1f);
		MAUSL.OpenScene("M04|0", false);
		Run(2.1f);
	}

	// The numbers of the rows whose texts show, moving on after each
	static List<int> Dialog(string subHotspot, string action)
	{
		MAUHotspotManager.Instance.DoAction(subHotspot, action);
		List<int> shown = new List<int>();
		// Records the current row, then moves on, for as long as the manager has a row. An action
		// that starts no dialog therefore gives an empty list.
		for (MAUScriptRow row; (row = MAUDialogManager.Instance.CurrentRow) != null; MAUSL.GoToNextDialogRow())
		{
			// Row keys end in _ and a number, so Skeleton_Enable_2 gives 2. A key without a
			// numeric tail makes int.Parse throw.
			shown.Add(int.Parse(row.Key.Split('_').Last()));
		}
		return shown;
	}

	[Fact]
	public void EnteringStartsTheRoomAndWalksThePlayerIn()
	{
		world.GetIncident("M04_Drawer").State = "Open";
		world.GetIncident("M04_Entered").State = "False";
		// With M04_Entered reset to False, reopening replays the entry. Ambience starts, Entered
		// becomes True, and the saved Open drawer is placed at z 0.4 at once.
		MAUSL.OpenScene("M04|0", false);
		Assert.True(world.SoundController.GetChannel(MAUSoundType.Ambience, "Ambience").IsPlaying);
		Assert.Equal("True", State("M04_Entered"));
		Assert.Equal(new Vector3(0, 1, 0.4f), Find("Drawer").transform.position);
		// At 1.9 s input is still locked, the exit is blocked, the player walks between x 2 and
		// 2.5, the veil is opaque and nothing is saved yet. By 2.1 s input is free and
		// autosave.txt exists.
		Run(1.9f);
		Assert.True(world.LockInput);
		Assert.True(Find("ExitBlock").activeSelf);
		Assert.InRange(world.CurrentPlayer.transform.position.x, 2, 2.5f);
		Assert.Equal(1, world.Veil.GetComponent<Image>().color.a);
		Assert.False(File.Exists(autosave));
		Run(0.2f);
		Assert.False(world.LockInput);
		Assert.True(File.Exists(autosave));
	}

	[Fact]
	public void CountsComeBackWithTheAutosave()
	{
		// Saves the autosave, builds a new world and loads it. The file is then deleted so the
		// next entry can be seen writing it. OnOpen counts 2: once for the constructor's entry,
		// restored from the save, and once for this entry.
		MAUSavedGamesManager.Instance.AutoSaveSceneChanged();
		GameHost.BuildWorld();
		MAUSavedGamesManager.Instance.LoadAutoSave();
		File.Delete(autosave);
		MAUSL.OpenScene("M04|0", false);
		Run(2.1f);
		Assert.Equal(2UL, MAUSL.GetActivatedTimes("OnOpen"));
		Assert.True(File.Exists(autosave));
	}

	[Fact]
	public void MirrorShowsTheVisionOfItsOpeningCountAndResetsItsPlayerOnClose()
	{
		string[] visions = { "Mirror_TibetBald", "Mirror_JohnScriptorium" };
		MAUPlayVideo player = Find("MirrorPlayer_AVPro").GetComponent<MAUPlayVideo>();
		foreach (string vision in visions)
		{
			// Each opening of Mirror enables only the vision for its opening count and plays VM_
			// plus the vision name without underscores, for example VM_MirrorTibetBald. Closing
			// clears the clip.
			MAUSL.OpenHotspot("Mirror", false);
			Assert.Equal(new[] { vision }, Resources.FindObjectsOfTypeAll<MAUHotspot>().Where(h => h.name.StartsWith("Mirror_") && h.enabled).Select(h => h.name));
			Assert.Equal("VM_" + vision.Replace("_", ""), player.Clip);
			MAUSL.CloseViewport("Mirror", false);
			Assert.Null(player.Clip);
		}
		// A clip started directly survives opening and closing Table, so only the mirror's own
		// closing resets its player.
		player.Play("VM_MirrorJohnKid", true);
		MAUSL.OpenHotspot("Table", false);
		MAUSL.CloseViewport("Table", false);
		Assert.Equal("VM_MirrorJohnKid", player.Clip);
	}

	[Fact]
	public void TableGivesItsItemsAndTogglesTheDrawer()
	{
		MAUSL.OpenHotspot("Table", false);
		// Enable on the lamp and the letter takes them: M00_Lamp becomes Taken, MP_GetItemLamp
		// True and the letter WithSeal. After 0.5 s the lamp is first in its row.
		Dialog("Table_Lamp", "Enable");
		Dialog("Table_Letter", "Enable");
		Assert.Equal(("Taken", "True", "WithSeal"), (State("M00_Lamp"), State("MP_GetItemLamp"), State("M00_Letter")));
		Run(0.5f);
		Assert.Equal(0, MAUInventoryManager.Instance.CurrentInventory.GetItem("Lamp").Position);

		Animator drawer = Find("Drawer_Inside").GetComponent<Animator>();
		foreach ((string state, bool open, float z, string sound) in new[] { ("Open", true, 0.4f, "M_ABRIR_CAJON"), ("Closed", false, 0f, "M_CERRAR_CAJON") })
		{
			// Each Enable toggles the drawer. The first sets Open, DrawerOpens true, z 0.4 and
			// M_ABRIR_CAJON; the second sets Closed, false, z 0 and M_CERRAR_CAJON.
			Dialog("Table_Drawer", "Enable");
			Assert.Equal((state, open, z), (State("M04_Drawer"), drawer.GetBool("DrawerOpens"), Find("Drawer").transform.position.z));
			Assert.Contains(world.SoundController.Channels, c => c.IsPlaying && c.AudioSource.clip.name == sound);
		}
	}

	static void Click(string hotspot) => Find(hotspot).GetComponent<MAUHotspot>().OnPointerClick(null);

	[Fact]
	public void ClickOnASubHotspotUsesTheChosenItem()
	{
		Click("Table");
		Click("Table_Lamp");
		MAUInventoryManager.Instance.CurrentInventory.GetItem("Lamp").OnPointerClick(null);
		// With the lamp chosen by its click, clicking the drawer uses the lamp on it. The answer
		// is row 4 of the drawer's item dialog, the use count becomes 1 and the drawer stays
		// Closed.
		Click("Table_Drawer");
		Assert.Equal("Drawer_LaserLighterCanteenRopeCatacombsBarIceAxeLampTorchLetter_4", MAUDialogManager.Instance.CurrentRow.Key);
		Assert.Equal(1UL, MAUSL.Item_GetUsedTimesWith("Lamp", "Table_Drawer", false));
		Assert.Equal("Closed", State("M04_Drawer"));
	}

	[Fact]
	public void AClickEndsThePhraseBeforeItClosesTheViewport()
	{
		Click("Table");
		Click("Table_Skeleton");
		// A mouse press while a phrase shows ends the phrase and keeps TableViewport open.
		Input.PressMouseButton(0);
		Run(0.1f);
		Assert.Null(MAUDialogManager.Instance.CurrentRow);
		Assert.Equal("TableViewport", Viewport.name);
		// A click on a hotspot ends the phrase too, and acts on nothing
		Click("Table_Skeleton");
		// The first of these two clicks starts a phrase and the second only ends it, so the
		// skeleton counts two activations, not three.
		Click("Table_Skeleton");
		Assert.Null(MAUDialogManager.Instance.CurrentRow);
		Assert.Equal(2UL, MAUSL.GetActivatedTimes("Table_Skeleton"));
		// With no phrase showing, the press closes the viewport.
		Input.PressMouseButton(0);
		Run(0.1f);
		Assert.False(MAUViewportManager.Instance.HasViewportsOpened);
	}

	// An item taken shows the bar for a time; a sub-hotspot whose script says ShowInventory keeps
	// it shown after its dialog
	[Theory]
	[InlineData("Column", "Column_Text", UIElementState.Visible)]
	[InlineData("Mirror", "Mirror_TibetBald", UIElementState.Hidden)]
	public void ScriptDataSaysWhetherTheBarComesBackAfterADialog(string hotspot, string subHotspot, UIElementState state)
	{
		Click("Table");
		Click("Table_Lamp");
		Run(0.5f);
		Click(hotspot);
		Click(subHotspot);
		// While the sub-hotspot's dialog runs the bar is hiding. The press ends the phrase, and
		// 2.5 s lets the bar settle.
		Assert.Equal(UIElementState.Hidding, MAUInventoryManager.Instance.CurrentInventory.State);
		Input.PressMouseButton(0);
		Run(2.5f);
		Assert.Equal(state, MAUInventoryManager.Instance.CurrentInventory.State);
	}

	[Fact]
	public void TableOpensWithTheDrawerAsSaved()
	{
		world.GetIncident("M04_Drawer").State = "Open";
		MAUSL.OpenHotspot("Table", false);
		// The saved Open state reaches the animator as soon as the table opens.
		Assert.True(Find("Drawer_Inside").GetComponent<Animator>().GetBool("DrawerOpens"));
	}

	[Fact]
	public void DrawerAnswersItemsByTheirUseCountAndSkeletonLooksAlternate()
	{
		MAUSL.OpenHotspot("Table", false);
		// Each item gets a single row: Laser 4, Letter 2, Lamp 6 and IceAxe 2.
		Assert.Equal(new[] { 4, 2, 6, 2 }, new[] { "Laser", "Letter", "Lamp", "IceAxe" }.Select(item => Dialog("Table_Drawer", item).Single()));

		MAUHotspotManager.Instance.DoAction("Table_Skeleton", "Enable");
		// The first look gives row 2 with Y1Texture active, which turns off on moving on. The next
		// look gives only row 4, so the looks alternate.
		Assert.Equal("Skeleton_Enable_2", MAUDialogManager.Instance.CurrentRow.Key);
		Assert.True(Find("Y1Texture").activeSelf);
		MAUSL.GoToNextDialogRow();
		Assert.False(Find("Y1Texture").activeSelf);
		Assert.Null(MAUDialogManager.Instance.CurrentRow);
		Assert.Equal(new[] { 4 }, Dialog("Table_Skeleton", "Enable"));
	}

	[Fact]
	public void LighterLightsTheCandlesOnceWithInputLocked()
	{
		MAUSL.OpenHotspot("Column", false);
		// The first Enable shows rows 2, 4 and 6; a second shows only one row, either 2 or 6.
		Assert.Equal(new[] { 2, 4, 6 }, Dialog("Column_Candles", "Enable"));
		Assert.Single(Dialog("Column_Candles", "Enable"), n => n == 2 || n == 6);

		// The lighter plays VM_LightCandles with input locked and closing by click turned off.
		// M04_Candles turns On between 3.9 and 4.1 s, and input is freed then. Using the lighter
		// again marks it forbidden on the cursor.
		Dialog("Column_Candles", "Lighter");
		Assert.Equal("VM_LightCandles", Viewport.GetComponent<MAUPlayVideo>().Clip);
		Assert.True(world.LockInput && MAUViewportManager.Instance.AvoidCloseViewportWithClick);
		Run(3.9f);
		Assert.Equal("Off", State("M04_Candles"));
		Run(0.2f);
		Assert.Equal("On", State("M04_Candles"));
		Assert.False(world.LockInput);
		Dialog("Column_Candles", "Lighter");
		Assert.Equal("Lighter", world.UIController.Cursor.ForbiddenItem);
	}

	[Fact]
	public void ColumnTriangleClosesColumnAndOpensTriangleAmp()
	{
		MAUSL.OpenHotspot("Column", false);
		// Enable on the triangle hides Column. By 0.8 s TriangleAmp is the current viewport and
		// input is free.
		Dialog("Column_Triangle", "Enable");
		Run(0.8f);
		Assert.Equal("TriangleAmpViewport", Viewport.name);
		Assert.False(Find("ColumnViewport").activeSelf);
		Assert.False(world.LockInput);
	}

	[Theory]
	[InlineData("WithSeal", "M04_Column_Triangle_FergusLetterNotOpened", 4)]
	[InlineData("WithoutSeal", "M04_Column_Triangle_FergusLetterOpened", 6)]
	public void TriangleAmpAnswersByTheLetterAndTheMedallion(string letter, string first, int second)
	{
		world.GetIncident("M00_Letter").State = letter;
		MAUSL.OpenHotspot("Column", false);
		MAUSL.OpenHotspot("TriangleAmp", false);
		// The first opening gives rows 2 and 4 WithSeal, or 2 and 6 WithoutSeal, and moves the
		// matching letter incident to Next. The next Enable gives 8.
		Assert.Equal(new[] { 2, second }, Dialog("TriangleAmp_OnOpen", "Enable"));
		Assert.Equal("Next", State(first));
		Assert.Equal(new[] { 8 }, Dialog("TriangleAmp_OnOpen", "Enable"));
		Assert.Equal(new[] { 2 }, Dialog("TriangleAmp_OnOpen", "Lamp"));

		Dialog("TriangleAmp_OnOpen", "Bar");
		Assert.Equal("Bar", world.UIController.Cursor.ForbiddenItem);
		// Bar is forbidden at first. The medallion gives rows 10 and 2 and plays the fail clip,
		// and 1.1 s later Bar is allowed. After that, Enable gives 10 instead of 8, and the lamp
		// gives 2 and 4 instead of 2.
		Assert.Equal(new[] { 10, 2 }, Dialog("TriangleAmp_OnOpen", "MedallionJohn"));
		Assert.Equal("VM_MedallionColumnFail", Viewport.GetComponent<MAUPlayVideo>().Clip);
		Run(1.1f);
		Assert.Equal(new[] { 2 }, Dialog("TriangleAmp_OnOpen", "Bar"));
		Assert.Null(world.UIController.Cursor.ForbiddenItem);
		Assert.Equal(new[] { 10 }, Dialog("TriangleAmp_OnOpen", "Enable"));
		Assert.Equal(new[] { 2, 4 }, Dialog("TriangleAmp_OnOpen", "Lamp"));
	}

	[Fact]
	public void LampWithTheMedallionEndsTheChapter()
	{
		world.GetIncident("M00_Lamp").State = "WithMedallion";
		MAUSL.OpenHotspot("TriangleAmp", false);
		MAUChannel ambience = world.SoundController.GetChannel(MAUSoundType.Ambience, "Ambience");
		// The lamp is opened in the use window first, as the item to use.
		MAUInventoryManager.Instance.UseWindowController.Open(MAUInventoryManager.Instance.CurrentInventory.GetItem("Lamp"));
		// Using the lamp with the medallion starts no rows but locks input. By 3.5 s the veil is
		// clear, no item is chosen, viewports are closed and VM_Outro plays.
		Assert.Empty(Dialog("TriangleAmp_OnOpen", "Lamp"));
		Assert.True(world.LockInput);
		Run(3.5f);
		Assert.Equal(0, world.Veil.GetComponent<Image>().color.a);
		Assert.Null(world.CurrentInventoryItem);
		Assert.False(MAUViewportManager.Instance.HasViewportsOpened);
		Assert.Equal("VM_Outro", world.UIController.FullScreenVideo);
		Run(4);
		// At 7.5 s the ambience is fading and BLOCK_M_FINISHED is still 0. By 10.5 s
		// N06_Cell_Chandelier is loaded and it is 1.
		Assert.InRange(ambience.AudioSource.volume, 0.1f, 0.9f);
		Assert.Equal("0", State("BLOCK_M_FINISHED"));
		Run(3);
		Assert.Equal("N06_Cell_Chandelier", SceneManager.GetActiveScene().name);
		Assert.Equal("1", State("BLOCK_M_FINISHED"));
	}

	[Fact]
	public void ExitWalksThePlayerOutThenOpensM03()
	{
		MAUSL.OpenHotspot("ExitM03", false);
		// Opening the exit walks the player out. After 1 s input is locked and ExitBlock is off,
		// and by 3.2 s M03_Well is the active scene.
		Run(1);
		Assert.True(world.LockInput);
		Assert.False(Find("ExitBlock").activeSelf);
		Run(2.2f);
		Assert.Equal("M03_Well", SceneManager.GetActiveScene().name);
	}
}
