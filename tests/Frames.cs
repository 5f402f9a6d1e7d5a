using System;
using UnityEngine;

static class Frames
{
	// Runs frames of 0.1 s for the time
	public static void Run(float seconds)
	{
		Engine.RunFrames((int) Math.Round(seconds * 10), 0.1f);
	}
}
