using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Knows the sound channels: the scene's channels by name, and a pool per sound type for sounds
/// played once, which grows when all of its channels are busy.
/// </summary>
public class MAUSoundController : MonoBehaviour
{
	private List<MAUChannel> channels = new List<MAUChannel>();
	private Dictionary<MAUSoundType, List<MAUChannel>> pool = new Dictionary<MAUSoundType, List<MAUChannel>>();

	public IEnumerable<MAUChannel> Channels => channels;

	// It holds the zone whose reverb the channels take.
	public AudioReverbZone reverbZone;

	public void Register(MAUChannel channel)
	{
		channels.Add(channel);
	}

	public void Unregister(MAUChannel channel)
	{
		channels.Remove(channel);
		foreach (List<MAUChannel> list in pool.Values)
		{
			list.Remove(channel);
		}
	}

	public MAUChannel GetChannel(MAUSoundType type, string channelName)
	{
		return channels.FirstOrDefault(c => c.soundType == type && c.name == channelName);
	}

	public MAUChannel GetFreeChannel(MAUSoundType type)
	{
		if (!pool.TryGetValue(type, out List<MAUChannel> list))
		{
			pool[type] = list = new List<MAUChannel>();
		}
		MAUChannel channel = list.FirstOrDefault(c => !c.IsPlaying && !c.IsPaused);
		if (channel == null)
		{
			GameObject channelObject = new GameObject(type + "Channel" + list.Count);
			channelObject.transform.SetParent(transform);
			channel = type == MAUSoundType.Voice ? channelObject.AddComponent<MAUChannelVoice>() : channelObject.AddComponent<MAUChannel>();
			channel.soundType = type;
			list.Add(channel);
		}
		return channel;
	}
}
