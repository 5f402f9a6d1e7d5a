using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: builds the world and opens the room M04, then plays it by input as the engine
/// delivers it: clicks on the table, its drawer and lamp, the gamepad choosing the lamp, and a
/// click to end each phrase. It shows the drawer's incident and the balloon's phrase after each step.
/// </summary>
public static class Program
{
	static MAUWorld world;

	public static void Main()
	{
		world = GameHost.BuildWorld();
		Engine.RunFrames(3, GameHost.FrameTime);
		MAUSL.OpenScene("M04|0", false);
		Engine.RunFrames(180, GameHost.FrameTime);
		Click("Table");
		Click("Table_Drawer");
		Click("Table_Drawer");
		Click("Table_Lamp");
		foreach (string button in new[] { "LT", "DPadRight", "Accept" })
		{
			Input.PressButton(button);
			Step(button + " pressed");
			if (button != "LT")
			{
				Input.ReleaseButton(button);
			}
		}
		Input.ReleaseButton("LT");
		Step("LT released, item chosen: " + world.CurrentInventoryItem.Key);
		Click("Table_Drawer");
		Input.PressMouseButton(0);
		Step("Click");
	}

	// The event system hands the click to the hotspot under the pointer
	static void Click(string hotspot)
	{
		Resources.FindObjectsOfTypeAll<MAUHotspot>().First(h => h.name == hotspot).OnPointerClick(new PointerEventData());
		Step("Click on " + hotspot);
	}

	static void Step(string step)
	{
		Engine.RunFrames(30, GameHost.FrameTime);
		MAUDialogCanvas balloon = world.UIController.godDialogCanvas;
		Console.WriteLine(step + " - M04_Drawer: " + world.GetIncident("M04_Drawer").State + ", balloon: " + (balloon.imageBalloon.gameObject.activeSelf ? balloon.text.text : "none"));
	}
}
