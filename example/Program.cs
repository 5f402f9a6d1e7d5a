using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the world, opens the room M04, then opens the table and uses its drawer
/// twice, showing the drawer's incident and position after each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		MAUWorld world = GameHost.BuildWorld();
		Engine.RunFrames(3, GameHost.FrameTime);
		MAUSL.OpenScene("M04|0", false);
		Engine.RunFrames(180, GameHost.FrameTime);
		MAUSL.OpenHotspot("Table", false);
		GameObject drawer = Resources.FindObjectsOfTypeAll<GameObject>().First(o => o.name == "Drawer");
		for (int i = 0; i < 2; i++)
		{
			MAUHotspotManager.Instance.DoAction("Table_Drawer", "Enable");
			Engine.RunFrames(30, GameHost.FrameTime);
			Console.WriteLine("M04_Drawer: " + world.GetIncident("M04_Drawer").State + ", drawer at " + drawer.transform.position);
		}
	}
}
