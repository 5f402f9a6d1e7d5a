/*
 * Turns a held d-pad left or right into repeated calls. Presses and releases arrive through
 * MAUMessaging, and Update checks the clock. Each due repeat goes to every registered listener
 * whose condition returns true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Repeats a d-pad direction held down: after repeatDelay, then every repeatTime, it calls each
/// listener whose condition holds.
/// </summary>
public class MAUGamepadContinuousDisplacement : MonoBehaviour
{
	public float repeatDelay = 0.5f;
	public float repeatTime = 0.15f;

	private List<(Func<bool> condition, Action<MAUGamePadButton> callback)> listeners = new List<(Func<bool>, Action<MAUGamePadButton>)>();
	private MAUGamePadButton? held;
	private float nextRepeat;

	private void Awake()
	{
		MAUMessaging.AddListener(GameEvent.GamepadButtonPressed, OnGamepadButtonPressed);
		MAUMessaging.AddListener(GameEvent.GamepadButtonReleased, OnGamepadButtonReleased);
	}

	private void OnDestroy()
	{
		MAUMessaging.RemoveListener(GameEvent.GamepadButtonPressed, OnGamepadButtonPressed);
		MAUMessaging.RemoveListener(GameEvent.GamepadButtonReleased, OnGamepadButtonReleased);
	}

	public void AddListener(Func<bool> condition, Action<MAUGamePadButton> callback)
	{
		listeners.Add((condition, callback));
	}

	public void RemoveListener(Func<bool> condition, Action<MAUGamePadButton> callback)
	{
		// Removal matches both delegates by equality, so pass the same pair that was added.
		listeners.Remove((condition, callback));
	}

	private bool OnGamepadButtonPressed(GameEvent gameEvent, object[] param)
	{
		MAUGamePadButton button = (MAUGamePadButton) param[0];
		if (button == MAUGamePadButton.DPadLeft || button == MAUGamePadButton.DPadRight)
		{
			// A new press of either direction replaces the held one and restarts the delay.
			held = button;
			nextRepeat = Time.time + repeatDelay;
		}
		return false;
	}

	private bool OnGamepadButtonReleased(GameEvent gameEvent, object[] param)
	{
		// Releasing a button other than the held one changes nothing.
		if (held == (MAUGamePadButton) param[0])
		{
			held = null;
		}
		return false;
	}

	private void Update()
	{
		if (held == null || Time.time < nextRepeat)
		{
			return;
		}
		// Adding to nextRepeat keeps the pace steady: for a press at 1.0 s, repeats fall due at
		// 1.5, 1.65 and 1.8 s. At most one fires per frame.
		nextRepeat += repeatTime;
		// A copy, so a callback may add or remove listeners while the loop runs.
		foreach ((Func<bool> condition, Action<MAUGamePadButton> callback) in listeners.ToArray())
		{
			if (condition())
			{
				callback(held.Value);
			}
		}
	}
}
