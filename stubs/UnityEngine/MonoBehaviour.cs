// Stand-in for the Unity engine: scripts, their lifecycle, coroutines, Invoke and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		// Lifecycle methods are found by name, private or public; the most derived one wins
		internal void Call(string method)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					try
					{
						m.Invoke(this, null);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}

		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.behaviours.Add(this);
				Call("Awake");
			}
			if (enabled && gameObject.activeInHierarchy && !destroyed)
			{
				Call("OnEnable");
			}
		}

		internal void Die()
		{
			StopAllCoroutines();
			CancelInvoke();
			Engine.behaviours.Remove(this);
			if (awoken)
			{
				// Only OnDestroy runs here. Unity first calls OnDisable on a behaviour that is
				// enabled and active.
				Call("OnDestroy");
			}
		}

		/// <summary>
		/// Unlike Unity, nothing here stops a coroutine from starting on an inactive object.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				routine.Finish();
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this).ToArray())
			{
				c.Finish();
			}
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.owner == this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.owner == this && i.method == methodName);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		int resumeFrame;
		float resumeTime;
		Coroutine waitingFor;

		internal bool Ready => !done && Time.frameCount >= resumeFrame && Time.time >= resumeTime && (waitingFor == null || waitingFor.done);

		internal void Step()
		{
			if (!routine.MoveNext())
			{
				Finish();
				return;
			}
			object current = routine.Current;
			resumeFrame = Time.frameCount + 1;
			resumeTime = 0;
			waitingFor = null;
			if (current is WaitForSeconds wait)
			{
				resumeTime = Time.time + wait.seconds;
			}
			else if (current is Coroutine nested)
			{
				waitingFor = nested;
			}
		}

		internal void Finish()
		{
			done = true;
			Engine.coroutines.Remove(this);
		}
	}

	/// <summary>
	/// The engine's frame loop: the host's part calls RunFrame to advance one frame.
	/// </summary>
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();

		static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

		public static void RunFrame(float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (Running(mb) && !mb.started)
				{
					mb.started = true;
					mb.Call("Start");
				}
			}
			// Only Start and Update run each frame here. Unity also calls FixedUpdate and
			// LateUpdate.
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (Running(mb) && mb.started)
				{
					mb.Call("Update");
				}
			}
			foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				if (invokes.Remove(i) && !i.owner.destroyed)
				{
					i.owner.Call(i.method);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.Ready)
				{
					c.Step();
				}
			}
		}

		public static void RunFrames(int frames, float deltaTime)
		{
			for (int i = 0; i < frames; i++)
			{
				RunFrame(deltaTime);
			}
		}

		/// <summary>
		/// Destroys every object and clears the clock, as a new run of the game.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.AsEnumerable().Reverse().ToArray())
			{
				Object.Destroy(go);
			}
			coroutines.Clear();
			invokes.Clear();
			Time.time = 0;
			Time.frameCount = 0;
		}
	}
}
