using System.Collections.Generic;

/// <summary>
/// The saved state of a sound channel.
/// </summary>
public class MAUIncidentSound : MAUIncident
{
	public MAUSoundType soundType;
	public bool suspended;
	public int fragmentIndex;
	public MAUChannel.MAUChannelState channelState;
	public float time;

	public MAUIncidentSound(string name, List<string> states) : base(name, states)
	{
	}
}
