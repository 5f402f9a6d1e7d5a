// Stand-in for the Unity engine: time, logging, the application and its resources.
using System;
using System.IO;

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
		public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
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

	/// <summary>
	/// Loads the files copied next to the program under Resources/.
	/// </summary>
	public static class Resources
	{
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object
		{
			string name = Path.GetFileName(path);
			if (typeof(T) == typeof(TextAsset))
			{
				string file = Path.Combine(Root, path + ".txt");
				return File.Exists(file) ? (T) (Object) new TextAsset { name = name, text = File.ReadAllText(file) } : null;
			}
			throw new NotSupportedException("Resources.Load<" + typeof(T).Name + ">");
		}
	}
}
