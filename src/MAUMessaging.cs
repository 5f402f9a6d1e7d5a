using System.Collections.Generic;

/// <summary>
/// Game-wide events: listeners run by priority, and one that returns true stops the rest.
/// </summary>
public static class MAUMessaging
{
	public delegate bool Callback(GameEvent gameEvent, object[] param);

	public enum Priority
	{
		Low,
		Medium,
		High,
	}

	class Listener
	{
		public Callback callback;
		public Priority priority;
		public bool once;
	}

	static Dictionary<GameEvent, List<Listener>> listeners = new Dictionary<GameEvent, List<Listener>>();

	public static void AddListener(GameEvent gameEvent, Callback callback)
	{
		AddListener(gameEvent, callback, Priority.Medium, false);
	}

	public static void AddListener(GameEvent gameEvent, Callback callback, bool once)
	{
		AddListener(gameEvent, callback, Priority.Medium, once);
	}

	/// <summary>
	/// A one-shot listener is removed after it runs; adding a callback again replaces it.
	/// </summary>
	public static void AddListener(GameEvent gameEvent, Callback callback, Priority priority, bool once)
	{
		RemoveListener(gameEvent, callback);
		if (!listeners.TryGetValue(gameEvent, out List<Listener> list))
		{
			listeners[gameEvent] = list = new List<Listener>();
		}
		// The listener goes after those of the same or higher priority.
		int index = list.FindLastIndex(l => l.priority >= priority) + 1;
		list.Insert(index, new Listener { callback = callback, priority = priority, once = once });
	}

	public static void RemoveListener(GameEvent gameEvent, Callback callback)
	{
		if (listeners.TryGetValue(gameEvent, out List<Listener> list))
		{
			list.RemoveAll(l => l.callback == callback);
		}
	}

	public static void Send(GameEvent gameEvent, params object[] param)
	{
		if (!listeners.TryGetValue(gameEvent, out List<Listener> list))
		{
			return;
		}
		foreach (Listener listener in list.ToArray())
		{
			if (!list.Contains(listener))
			{
				continue;
			}
			if (listener.once)
			{
				list.Remove(listener);
			}
			if (listener.callback(gameEvent, param))
			{
				break;
			}
		}
	}
}
