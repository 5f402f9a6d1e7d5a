using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The script library that the room scripts call.
/// </summary>
public static class MAUSL
{
	public static bool CheckIncidentState(string name, string state)
	{
		MAUIncident incident = MAUWorld.Instance.GetIncident(name);
		return incident != null && incident.State == state;
	}

	public static void SetIncident(string name, string state, bool unused)
	{
		MAUWorld.Instance.GetIncident(name).State = state;
	}

	public static void LockInputAndHideCursor()
	{
		MAUWorld.Instance.LockInput = true;
		CursorHide();
	}

	public static void UnlockInputAndShowCursor()
	{
		MAUWorld.Instance.LockInput = false;
		CursorShow();
	}

	public static void GoToNextDialogRow()
	{
		MAUDialogManager.Instance.GoToNextDialogRow();
	}

	public static void CursorShow()
	{
		Cursor.visible = true;
	}

	public static void CursorHide()
	{
		Cursor.visible = false;
	}

	public static void PlaySound(MAUSoundType type, string channelName, bool loop, float time)
	{
		MAUChannel channel = MAUWorld.Instance.SoundController.GetChannel(type, channelName);
		channel.AudioSource.loop = loop;
		channel.Play(time);
	}

	public static MAUChannel PlaySoundOnce(MAUSoundType type, string clipName, bool loop, float time, float volume)
	{
		return PlaySoundOnce(null, type, clipName, loop, time, volume);
	}

	/// <summary>
	/// Plays the clip on the given channel, or on a free one of the type; a volume of -1 keeps the
	/// channel's.
	/// </summary>
	public static MAUChannel PlaySoundOnce(MAUChannel channel, MAUSoundType type, string clipName, bool loop, float time, float volume)
	{
		if (channel == null)
		{
			channel = MAUWorld.Instance.SoundController.GetFreeChannel(type);
		}
		channel.AudioSource.clip = Resources.Load<AudioClip>("Sounds/" + clipName);
		channel.AudioSource.loop = loop;
		channel.AudioSource.volume = volume < 0.0f ? channel.volume : volume;
		channel.Play(time);
		return channel;
	}

	public static void FadeSound(MAUSoundType type, string channelName, float volume, float time)
	{
		MAUWorld.Instance.SoundController.GetChannel(type, channelName).FadeTo(volume, time);
	}

	/// <summary>
	/// Plays a video over the whole screen and ends when it has played; its length comes from its
	/// placeholder in Resources/Videos.
	/// </summary>
	public static IEnumerator ShowVideoFullScreen_Coroutine(string videoName, bool shownImmediately, string arg3 = "", string arg4 = "", string arg5 = "")
	{
		float length = float.Parse(Resources.Load<TextAsset>("Videos/" + videoName).text, CultureInfo.InvariantCulture);
		MAUWorld.Instance.UIController.FullScreenVideo = videoName;
		yield return new WaitForSeconds(length);
		MAUWorld.Instance.UIController.FullScreenVideo = null;
	}

	public static IEnumerator CloseAllViewports_Coroutine()
	{
		while (MAUViewportManager.Instance.HasViewportsOpened)
		{
			MAUViewportManager.Instance.Close(MAUViewportManager.Instance.CurrentViewport);
			yield return null;
		}
	}
}
