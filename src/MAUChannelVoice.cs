/*
 * Channel that marks its sounds as Voice.
 */
using UnityEngine;

public class MAUChannelVoice : MAUChannel
{
	public override void Awake()
	{
		base.Awake();
		
		soundType = MAUSoundType.Voice;
	}
}
