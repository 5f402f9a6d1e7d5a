// Stand-in for the Unity engine: time, logging, the application and its resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float value => (float) random.NextDouble();

		public static float Range(float min, float max) => min + value * (max - min);

		// The upper bound is excluded, as in the engine
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
	}

	public enum TextAlignment { Left, Center, Right }
	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }
	public enum FontStyle { Normal }
	public enum HorizontalWrapMode { Wrap }
	public enum VerticalWrapMode { Truncate }

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
		public Rect rect { get; internal set; }

		// Reads the size from a PNG file's header
		internal static Sprite FromPng(string name, string file)
		{
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(file))
				stream.ReadExactly(header);
			int width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16));
			int height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20));
			return new Sprite { name = name, rect = new Rect(0, 0, width, height) };
		}
	}

	/// <summary>
	/// The host's part presses keys, mouse buttons and named gamepad buttons, and releases those:
	/// each holds for the next frame, and any of them going down is anyKeyDown.
	/// </summary>
	public static class Input
	{
		static bool pressed;
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		static HashSet<string> nextDown = new HashSet<string>(), nextUp = new HashSet<string>();

		public static bool anyKeyDown { get; private set; }

		// Screen pixels from the bottom left, set by the host's part
		public static Vector3 mousePosition { get; set; }

		public static void PressAnyKey()
		{
			pressed = true;
		}

		public static void PressMouseButton(int button) => nextDown.Add("mouse " + button);

		public static void PressButton(string buttonName) => nextDown.Add(buttonName);

		public static void ReleaseButton(string buttonName) => nextUp.Add(buttonName);

		public static bool GetMouseButtonDown(int button) => down.Contains("mouse " + button);

		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

		public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);

		internal static void NextFrame()
		{
			(down, nextDown) = (nextDown, down);
			anyKeyDown = pressed || down.Count > 0;
			pressed = false;
			(up, nextUp) = (nextUp, up);
			nextDown.Clear();
			nextUp.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public enum RuntimePlatform
	{
		WindowsPlayer,
		OSXPlayer,
		LinuxPlayer,
		PS4,
		XboxOne,
	}

	public static class Application
	{
		public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		public static event Action quitting;

		public static void Quit()
		{
			quitting?.Invoke();
		}

		// The host's part may point it at another folder
		public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
	}

	public enum CursorLockMode
	{
		None,
		Locked,
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	// A prefab that the host's part registers: instantiating it builds a new object
	internal class Prefab : Object
	{
		internal Func<GameObject> build;
	}

	/// <summary>
	/// Loads the files copied next to the program under Resources/, and the prefabs that the
	/// host's part registers.
	/// </summary>
	public static class Resources
	{
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
		static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		public static void Register(string path, Func<GameObject> build)
		{
			prefabs[path] = build;
		}

		// Every object and component, active or not
		public static T[] FindObjectsOfTypeAll<T>() where T : Object => Engine.objects.OfType<T>().Concat(Engine.objects.SelectMany(o => o.components.OfType<T>())).ToArray();

		public static Object Load(string path) => prefabs.TryGetValue(path, out Func<GameObject> build) ? new Prefab { name = path, build = build } : null;

		public static T Load<T>(string path) where T : Object
		{
			string name = Path.GetFileName(path);
			if (typeof(T) == typeof(TextAsset))
			{
				string file = Path.Combine(Root, path + ".txt");
				return File.Exists(file) ? (T) (Object) new TextAsset { name = name, text = File.ReadAllText(file) } : null;
			}
			if (typeof(T) == typeof(AudioClip))
			{
				string file = Path.Combine(Root, path + ".wav");
				return File.Exists(file) ? (T) (Object) AudioClip.FromWav(name, file) : null;
			}
			if (typeof(T) == typeof(Sprite))
			{
				string file = Path.Combine(Root, path + ".png");
				return File.Exists(file) ? (T) (Object) Sprite.FromPng(name, file) : null;
			}
			throw new NotSupportedException("Resources.Load<" + typeof(T).Name + ">");
		}
	}
}
