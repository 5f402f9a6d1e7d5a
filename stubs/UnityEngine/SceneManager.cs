// Stand-in for the Unity engine: scenes. The host's part registers a builder for each scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
	}

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static Scene active;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static void Register(string name, Action build)
		{
			scenes.RemoveAll(s => s.name == name);
			scenes.Add((name, build));
		}

		public static Scene GetActiveScene() => active;

		/// <summary>
		/// Destroys the objects of the scene that is open, but those kept on load, and builds the other.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			int index = scenes.FindIndex(s => s.name == sceneName);
			if (index < 0)
			{
				throw new ArgumentException("Scene not registered: " + sceneName);
			}
			foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToArray())
			{
				Object.Destroy(go);
			}
			active = new Scene { name = sceneName, buildIndex = index };
			scenes[index].build();
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}
	}
}
