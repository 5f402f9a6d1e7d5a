using UnityEngine;

/// <summary>
/// The engine's part: builds the objects that the game's scenes hold.
/// </summary>
public static class GameHost
{
	public const float FrameTime = 1 / 60f;

	/// <summary>
	/// Starts a new run with the world, its UI controller and a font for each language.
	/// </summary>
	public static MAUWorld BuildWorld()
	{
		Engine.Reset();
		GameObject worldObject = new GameObject("World");
		worldObject.SetActive(false);
		MAUWorld world = worldObject.AddComponent<MAUWorld>();
		world.UIController = worldObject.AddComponent<UIController>();
		world.SoundController = worldObject.AddComponent<MAUSoundController>();
		worldObject.AddComponent<MAUSavedGamesManager>();
		world.UIController.languageFonts["English"] = new Font("LiberationSans");
		world.UIController.languageFonts["Spanish"] = new Font("LiberationSerif");
		worldObject.SetActive(true);
		return world;
	}

	/// <summary>
	/// Adds a component to a new object, sets its fields, then wakes it as a scene load would.
	/// </summary>
	public static T Build<T>(string name, System.Action<T> configure = null, Transform parent = null) where T : Component
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		gameObject.transform.SetParent(parent);
		T component = gameObject.AddComponent<T>();
		configure?.Invoke(component);
		gameObject.SetActive(true);
		return component;
	}
}
