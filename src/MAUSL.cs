using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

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
		MAUWorld.Instance.UIController.FullScreenVideo = videoName;
		yield return new WaitForSeconds(GetVideoLength(videoName));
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

	// The length is in seconds, from the video's placeholder in Resources/Videos.
	public static float GetVideoLength(string videoName)
	{
		return float.Parse(Resources.Load<TextAsset>("Videos/" + videoName).text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Loads the scene "Name|entry" with input locked, places the player at the entry, then counts
	/// and runs the room script's OnOpen.
	/// </summary>
	public static void OpenScene(string sceneAndEntry, bool unused)
	{
		string[] parts = sceneAndEntry.Split('|');
		LockInputAndHideCursor();
		SceneManager.LoadScene(parts[0]);
		if (MAUSceneSettings.Instance.players.Length > 0)
		{
			MAUWorld.Instance.CurrentPlayer.transform.position = MAUSceneSettings.Instance.entryPoints[int.Parse(parts[1])].position;
		}
		MAUHotspotManager.Instance.AddCount("OnOpen");
		MAUHotspotManager.Instance.RunScript("OnOpen");
	}

	public static void OpenHotspot(string name, bool unused)
	{
		MAUHotspotManager.Instance.OpenHotspot(name, unused);
	}

	public static void EnableHotspot(string name)
	{
		MAUHotspotManager.Instance.GetHotspot(name).enabled = true;
	}

	public static void DisableHotspot(string name)
	{
		MAUHotspotManager.Instance.GetHotspot(name).enabled = false;
	}

	public static void HotspotActionEnabled(string action, string subHotspot, bool enabled, bool unused)
	{
		MAUHotspotManager.Instance.SetActionEnabled(action, subHotspot, enabled);
	}

	public static void ShowForbidden(string item)
	{
		MAUWorld.Instance.UIController.Cursor.ShowForbidden(item);
	}

	// Openings count as "H_OnOpen", and the scene's as "OnOpen".
	public static ulong GetActivatedTimes(string name)
	{
		return MAUHotspotManager.Instance.GetCount(name);
	}

	public static ulong Item_GetUsedTimesWith(string item, string subHotspot, bool unused)
	{
		return MAUHotspotManager.Instance.GetCount(MAUHotspotManager.ItemUse(item, subHotspot));
	}

	// It gives the uses of all those items together, and of each.
	public static ulong Item_GetUsedTimesWithMultiple(string subHotspot, out Dictionary<string, int> counts, string[] items)
	{
		counts = items.ToDictionary(i => i, i => (int) Item_GetUsedTimesWith(i, subHotspot, false));
		return (ulong) counts.Values.Sum();
	}

	public static void KeepPhrase(int[] rows)
	{
		MAUDialogManager.Instance.KeepPhrase(rows);
	}

	public static void SkipDialogPhrase(int[] rows)
	{
		MAUDialogManager.Instance.SkipDialogPhrase(rows);
	}

	public static void ExecuteOnCurrentRowEnds(MAUDialogManager.OnCurrentRowEndsType callback)
	{
		MAUDialogManager.Instance.ExecuteOnCurrentRowEnds(callback);
	}

	// It adds the texts of those rows after the current one, without running their methods.
	public static void InsertRowsTextOnly(string screen, string hotspot, string subHotspot, string action, int[] rows)
	{
		List<MAUScriptRow> texts = MAUWorld.Instance.Script.GetScreen(screen).GetHotspot(hotspot).Rows;
		MAUDialogManager.Instance.InsertRows(rows.Select(n => new MAUDialogManager.DialogRow
		{
			number = n,
			text = texts.First(t => t.Key == subHotspot + "_" + action + "_" + n),
		}));
	}

	// "Hotspot_Item" takes the item.
	public static void GetItem(string hotspotItem)
	{
		MAUInventoryManager.Instance.TakeItem(hotspotItem.Substring(hotspotItem.LastIndexOf('_') + 1));
	}

	public static void CloseAllItemToUseWithWindows()
	{
		MAUInventoryManager.Instance.UseWindowController.CloseAllItemToUseWithWindows();
	}

	public static void SetProgressIncident(string name)
	{
		SetIncident(name, "True", false);
	}

	public static void CloseViewport(string hotspot, bool unused)
	{
		MAUViewportManager.Instance.Close(MAUHotspotManager.Instance.GetHotspot(hotspot).viewport);
	}

	public static void OverlapVideoInViewport(string videoName, MAUViewport3D viewport, bool unused, MAUVideoPlayer.OnVideoFinished onFinished)
	{
		MAUPlayVideo player = viewport.GetComponent<MAUPlayVideo>();
		if (player == null)
		{
			player = viewport.gameObject.AddComponent<MAUPlayVideo>();
		}
		player.Play(videoName, false, onFinished);
	}

	// The objects of the scene are found whether they are active or not.
	private static GameObject FindGameObject(string name)
	{
		return Resources.FindObjectsOfTypeAll<GameObject>().First(o => o.name == name);
	}

	public static void EnableGameObject(string name, bool unused = false)
	{
		FindGameObject(name).SetActive(true);
	}

	public static void DisableGameObject(string name, bool unused)
	{
		FindGameObject(name).SetActive(false);
	}

	public static void SetAnimState(string objectName, string state, uint layer, float normalizedTime)
	{
		FindGameObject(objectName).GetComponent<Animator>().Play(state, (int) layer, normalizedTime);
	}

	// The scripts set bools only (type "B").
	public static void SetAnimParameter(string objectName, string parameter, string type, string value)
	{
		FindGameObject(objectName).GetComponent<Animator>().SetBool(parameter, bool.Parse(value));
	}

	// It ends when the character arrives.
	public static IEnumerator Character_Goto_Coroutine(string character, Transform target)
	{
		MAUCharacter walker = FindGameObject(character).GetComponent<MAUCharacter>();
		walker.MoveTo(target.position, false, false, false, null);
		while (walker.IsMoving)
		{
			yield return null;
		}
	}
}
