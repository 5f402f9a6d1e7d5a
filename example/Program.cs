using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the first scene, runs frames and shows the label's text.
/// </summary>
public static class Program
{
	public static void Main()
	{
		MAUWorld world = GameHost.BuildWorld();
		Text label = GameHost.Build<MAUTranslateText>("Label", t => t.translate = "PressToContinue").GetComponent<Text>();
		Engine.RunFrames(3, GameHost.FrameTime);
		Console.WriteLine(world.InputMode + ": " + label.text);

		world.InputMode = MAUInputMode.GamePad;
		label.gameObject.SetActive(false);
		label.gameObject.SetActive(true);
		Engine.RunFrames(3, GameHost.FrameTime);
		Console.WriteLine(world.InputMode + ": " + label.text);
	}
}
