/*
 * Drives the inventory bar through timed frames, from the Frames helpers imported statically.
 * Items appear when their incidents reach a state, take positions in their row and slide into
 * place. The bar shows and hides in answer to the mouse, the gamepad, dialogs and viewports. The
 * constructor runs 0.1 s and then adds one recording listener for InventoryOpened and
 * InventoryClosed; Dispose removes it, because the messaging is static and would keep it for later
 * tests. Take sets an incident and runs a frame span before it looks the item up. Press, Hold and
 * Focused model gamepad input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Frames;

public class InventoryTests : IDisposable
{
	readonly MAUWorld world = GameHost.BuildWorld();
	readonly List<GameEvent> events = new List<GameEvent>();
	/// <summary>
	/// Kept in a field so Dispose can remove the very delegate the constructor added.
	/// </summary>
	readonly MAUMessaging.Callback record;

	MAUInventory Inventory => MAUInventoryManager.Instance.CurrentInventory;


	/// <summary>
	/// Without an incident argument the incident is "Item_" + key, so Bar uses Item_Bar. The 0.1 s
	/// run lets the inventory react to the new state before the item is looked up.
	/// </summary>
	MAUInventoryItem Take(string key, string incident = null, string state = "Taken")
	{
		world.GetIncident(incident ?? "Item_" + key).State = state;
		Run(0.1f);
		return Inventory.GetItem(key);
	}

	public InventoryTests()
	{
		// Runs 0.1 s before the listeners are added, so no opening or closing during start-up
		// lands in events.
		Run(0.1f);
		record = (g, p) => { events.Add(g); return false; };
		MAUMessaging.AddListener(GameEvent.InventoryOpened, record);
		MAUMessaging.AddListener(GameEvent.InventoryClosed, record);
	}

	public void Dispose()
	{
		MAUMessaging.RemoveListener(GameEvent.InventoryOpened, record);
		MAUMessaging.RemoveListener(GameEvent.InventoryClosed, record);
	}

	[Fact]
	public void TakenItemsTakeTheNextPositionOfTheirRowAndHidingShiftsTheLaterOnes()
	{
		MAUInventoryItem bar = Take("Bar");
		MAUInventoryItem laser = Take("Laser");
		MAUInventoryItem letter = Take("Letter", "M00_Letter", "WithSeal");
		// Bar and Laser share a row at positions 0 and 1, while the letter starts at 0 in a row of
		// its own.
		Assert.Equal((0, 1, 0), (bar.Position, laser.Position, letter.Position));
		// Position 1 is drawn at x 264 and, after the shift below, position 0 is at 96. Slots are
		// therefore 168 apart.
		Assert.Equal(264, laser.transform.localPosition.x);
		// Only Bar and Laser are recorded as collected, each under the "InventoryItem - " prefix;
		// the letter is not listed.
		Assert.Equal(new[] { "InventoryItem - Bar", "InventoryItem - Laser" }, MAUSavedGamesManager.Instance.currentSlot.collectedItems);

		// Setting Bar's incident to Used hides it: its position becomes −1 and Laser moves up to
		// 0.
		Take("Bar", state: "Used");
		Run(0.1f);
		Assert.Equal((-1, 0), (bar.Position, laser.Position));
		// After 0.1 s Laser lies between its old x of 264 and its new x of 96, so it slides
		// instead of jumping. One more second brings it to 96.
		Assert.InRange(laser.transform.localPosition.x, 97, 263);
		Run(1);
		Assert.Equal(96, laser.transform.localPosition.x);

		Inventory.Clear();
		Assert.Empty(Inventory.GetItems());
		// Clear destroys the item objects, and the engine's object equality counts a destroyed
		// object as equal to null.
		Assert.True(laser == null);
	}

	[Fact]
	public void AClickOnABarItemChoosesIt()
	{
		MAUInventoryItem bar = Take("Bar");
		// A click with no event data makes the item the world's current inventory item.
		bar.OnPointerClick(null);
		Assert.Same(bar, world.CurrentInventoryItem);
	}

	[Fact]
	public void ARefusedDuplicateKeepsItsStates()
	{
		MAUInventoryItem bar = Take("Bar");
		// AddItem for a key already held returns null and keeps the existing item. Bar ignores the
		// Used state given here and stays at position 0.
		Assert.Null(MAUInventoryManager.Instance.AddItem("Bar", "Item_Bar", false, 1, new[] { "Used" }));
		Run(0.1f);
		Assert.Equal(0, bar.Position);
	}

	[Fact]
	public void RowsRebalanceTheirSlots()
	{
		new MAUIncident("Test_Note", new List<string> { "None", "Shown" });
		// Registers a Note item on the new Test_Note incident, which Take later sets to Shown.
		MAUInventoryManager.Instance.AddItem("Note", "Test_Note", true, 1, new[] { "Shown" });
		foreach (string key in new[] { "Laser", "Lighter", "Canteen", "RopeCatacombs", "Bar", "IceAxe", "Torch" })
		{
			Take(key);
		}
		Take("Letter", "M00_Letter", "WithSeal");
		Take("Note", "Test_Note", "Shown");
		Run(2);
		// Seven taken items fill seven item slots. The info row has three slots, though only the
		// letter and the note are in it.
		Assert.Equal((7, 3), (Inventory.inventoryItemSlots, Inventory.infoItemSlots));
		Assert.Equal(1200, Inventory.PlayersRect.localPosition.x);
		Assert.Equal(1200, Inventory.m_ItemsScroll.GetWidth());
		// The info scroll is three 168-wide slots plus 24, which is 528. The item scroll and the
		// player panel's x are both 1200.
		Assert.Equal(3 * 168 + 24, Inventory.m_InfoItemsScroll.GetWidth());
	}

	[Fact]
	public void ShowSlidesTheBarAndATimedShowClosesByItself()
	{
		// Show(true) slides the bar up from y −220 to 0. After 0.2 s it is on the way, and by 0.6
		// s it is at 0 and Visible.
		Inventory.Show(true);
		Run(0.2f);
		Assert.InRange(Inventory.transform.localPosition.y, -219, -1);
		Run(0.4f);
		Assert.Equal((0, UIElementState.Visible), (Inventory.transform.localPosition.y, Inventory.State));
		// Show(false) brings it back to −220 and Hidden within 0.6 s. Each direction sends exactly
		// one of the recorded events.
		Inventory.Show(false);
		Run(0.6f);
		Assert.Equal((-220, UIElementState.Hidden), (Inventory.transform.localPosition.y, Inventory.State));
		Assert.Equal(new[] { GameEvent.InventoryOpened, GameEvent.InventoryClosed }, events);

		// With a time given the bar closes by itself. eventsWall is active while the bar is up and
		// off again once it is Hidden, 2.2 s in.
		Inventory.Show(true, 1);
		Run(0.7f);
		Assert.True(Inventory.eventsWall.activeSelf);
		Run(1.5f);
		Assert.Equal(UIElementState.Hidden, Inventory.State);
		Assert.False(Inventory.eventsWall.activeSelf);
	}

	[Theory]
	[InlineData(1920, 1080, false, UIElementState.Hidding)]
	[InlineData(1920, 1080, true, UIElementState.Visible)]
	[InlineData(1024, 768, false, UIElementState.Visible)]
	public void ClickAboveTheBarClosesItUnlessFourThirdsOrAViewportIsOpen(int width, int height, bool viewport, UIElementState state)
	{
		Screen.width = width;
		Screen.height = height;
		if (viewport)
		{
			MAUViewportManager.Instance.Open(world.PlayerViewports[0]);
		}
		Inventory.Show(true);
		Run(1);
		// A press at half the screen height lands above the bar. At 1920 × 1080 this starts hiding
		// the bar (Hidding), but at 1024 × 768, or with a viewport open, the bar stays Visible.
		Input.mousePosition = new Vector3(100, height / 2);
		Input.PressMouseButton(0);
		Run(0.1f);
		// Screen is reset before the assert, so a failing assert does not leave a changed screen
		// size for later tests.
		Screen.width = 1920;
		Screen.height = 1080;
		Assert.Equal(state, Inventory.State);
	}

	[Fact]
	public void ADialogHidesTheBarUntilItEnds()
	{
		Inventory.Show(true);
		Run(1);
		// A dialog for the Thanks hotspot hides the shown bar. Moving on ends the dialog, and a
		// second later the bar is Visible again.
		MAUDialogManager.Instance.RunRows(world.Script.Credits.GetRowsFromHotspot("Thanks").Select(r => new MAUDialogManager.DialogRow { text = r }));
		Run(1);
		Assert.Equal(UIElementState.Hidden, Inventory.State);
		MAUSL.GoToNextDialogRow();
		Run(1);
		Assert.Equal(UIElementState.Visible, Inventory.State);
	}

	// Presses and releases the button
	static void Press(string button)
	{
		Input.PressButton(button);
		Run(0.1f);
		Input.ReleaseButton(button);
		Run(0.1f);
	}

	/// <summary>
	/// Presses without releasing and runs a second; the caller releases the button later.
	/// </summary>
	static void Hold(string button)
	{
		Input.PressButton(button);
		Run(1);
	}

	/// <summary>
	/// The focused item is the one drawn larger than scale 1. Only Bar, Laser and Canteen are
	/// checked, and null means none of them is focused.
	/// </summary>
	MAUInventoryItem Focused() => Array.Find(new[] { "Bar", "Laser", "Canteen" }, k => Inventory.GetItem(k).transform.localScale.x > 1) is string key ? Inventory.GetItem(key) : null;

	[Fact]
	public void GamepadFocusesWrapsSkipsOpenedItemsAndClicks()
	{
		MAUInventoryItem bar = Take("Bar");
		MAUInventoryItem laser = Take("Laser");
		MAUInventoryItem canteen = Take("Canteen");
		// Holding LT shows the bar with the first item, Bar, focused. DPadLeft from the first item
		// wraps to the last, Canteen, and DPadRight from Canteen wraps back to Bar.
		Hold("LT");
		Assert.Equal((UIElementState.Visible, bar), (Inventory.State, Focused()));
		Press("DPadLeft");
		Assert.Equal(canteen, Focused());
		Press("DPadRight");
		Assert.Equal(bar, Focused());
		Press("DPadRight");
		// Accept on Laser opens it in the use window and chooses it. Going right to Canteen and
		// then left skips the opened Laser and lands on Bar.
		Press("Accept");
		Assert.True(MAUInventoryManager.Instance.UseWindowController.IsItemOpened(laser));
		Assert.Equal(laser, world.CurrentInventoryItem);
		Press("DPadRight");
		Press("DPadLeft");
		Assert.Equal(bar, Focused());

		// Releasing LT hides the bar; holding it again keeps the last focus, Bar.
		Input.ReleaseButton("LT");
		Run(1);
		Assert.Equal(UIElementState.Hidden, Inventory.State);
		Hold("LT");
		Assert.Equal(bar, Focused());
		// Held, it moves at once, then again after 0.5 s and 0.65 s
		MAUSL.CloseAllItemToUseWithWindows();
		Input.PressButton("DPadRight");
		Run(0.1f);
		Assert.Equal(laser, Focused());
		// Held for 0.8 s, DPadRight moves three times: to Laser, to Canteen, then wrapping to Bar.
		Run(0.7f);
		Input.ReleaseButton("DPadRight");
		Run(1);
		Assert.Equal(bar, Focused());
	}

	[Fact]
	public void TheRTSearchSkipsTheItemInTheViewer()
	{
		new MAUIncident("Test_Note", new List<string> { "None", "Shown" });
		MAUInventoryManager.Instance.AddItem("NoteA", "Test_Note", true, 1, new[] { "Shown" });
		MAUInventoryManager.Instance.AddItem("NoteB", "Test_Note", true, 1, new[] { "Shown" });
		// Both notes hang on Test_Note, so this one Take shows NoteA and NoteB at 0 and 1, with
		// the letter at 2.
		Take("NoteA", "Test_Note", "Shown");
		MAUInventoryItem letter = Take("Letter", "M00_Letter", "WithSeal");
		Hold("RT");
		Press("DPadRight");
		Press("Accept");
		Press("DPadRight");
		// NoteB, opened with Accept, is in the viewer, and the next move focuses the letter.
		Assert.Equal(("NoteB", 2), (world.InventoryViewer.CurrentItem.name, letter.Position));
		Assert.True(letter.transform.localScale.x > 1);
		Input.ReleaseButton("RT");
		// Setting the letter to None removes it from the row.
		Take("Letter", "M00_Letter", "None");
		Run(1);
		// The last focused position is gone: the nearest below, but the viewer's, is focused
		Hold("RT");
		// Position 2 is gone and position 1 holds NoteB, which is still in the viewer, so the
		// focus falls to NoteA at 0.
		Assert.True(Inventory.GetItem("NoteA").transform.localScale.x > 1);
	}

	[Fact]
	public void InputIsNotReadWhileLocked()
	{
		world.LockInput = true;
		Hold("LT");
		Assert.Equal(UIElementState.Hidden, Inventory.State);
	}

	[Fact]
	public void ReleasingLTWithAViewportOpenClosesTheBarAfterTheViewport()
	{
		Take("Bar");
		Hold("LT");
		MAUViewportManager.Instance.Open(world.PlayerViewports[0]);
		Input.ReleaseButton("LT");
		Run(1);
		// While a viewport is open, releasing LT does not close the bar. Closing the viewport then
		// brings the bar to Hidden within a second.
		Assert.Equal(UIElementState.Visible, Inventory.State);
		MAUViewportManager.Instance.Close(world.PlayerViewports[0]);
		Run(1);
		Assert.Equal(UIElementState.Hidden, Inventory.State);
	}
}
