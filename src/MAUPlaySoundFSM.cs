/*
 * Animator state behaviour that plays a named sound through MAUSL.PlaySoundOnce at the point in a
 * state chosen by m_trigger. The channel used is cached in m_cacheChannel, which CheckChannel
 * replaces with the animator's own MAUChannel when there is one. The update and move callbacks
 * pause or resume that channel to follow animator.speed, so the sound halts while the animation is
 * frozen.
 */
using UnityEngine;
public class MAUPlaySoundFSM : StateMachineBehaviour
{
    public enum Trigger
	{
		OnEnter,
		OnExit,
		OnMove,
		OnUpdate,
	}
	
	public string m_soundName;
	public bool m_loop;
	public MAUSoundType m_type;
	public Trigger m_trigger;
	public float m_volume = 1.0f;
	/// <summary>
	/// The channel from the last play, passed back into PlaySoundOnce on each new play.
	/// </summary>
	MAUChannel m_cacheChannel;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		CheckChannel(animator);
		
		if (m_trigger == Trigger.OnEnter)
		{
			m_cacheChannel = MAUSL.PlaySoundOnce(m_cacheChannel, m_type, m_soundName, false, 0.0f, m_volume);
		} 
	}
	
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		CheckChannel(animator);
		if (m_trigger == Trigger.OnExit)
		{
			m_cacheChannel = MAUSL.PlaySoundOnce(m_cacheChannel, m_type, m_soundName, false, 0.0f, m_volume);
		}
	
	}
	
	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		CheckChannel(animator);
		if (m_trigger == Trigger.OnUpdate)
		{
			// OnUpdate replays the sound whenever nothing is playing, so it repeats for as long as
			// the state runs.
			if (m_cacheChannel == null || !m_cacheChannel.IsPlaying) 
			{
				m_cacheChannel = MAUSL.PlaySoundOnce(m_cacheChannel, m_type, m_soundName, false, 0.0f, m_volume);
			}
		}
		
		if(m_cacheChannel != null)
		{
			// A speed of 0 pauses the channel, and any positive speed resumes it.
			if(animator.speed > 0.0f)
			{
				if(m_cacheChannel.IsPaused)
				{
					m_cacheChannel.Resume();
				}
			}
			else
			{
				if(!m_cacheChannel.IsPaused)
				{
					m_cacheChannel.Pause();
				}
			}
		}

	}
	
	// OnStateMove is called before OnStateMove is called on any state inside this state machine
	public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		CheckChannel(animator);
		if (m_trigger == Trigger.OnMove)
		{
			// Replays when the cached channel is null or silent, then applies m_loop to its
			// source.
			if (m_cacheChannel != null && !m_cacheChannel.IsPlaying || m_cacheChannel == null) 
			{
				m_cacheChannel = MAUSL.PlaySoundOnce(m_cacheChannel, m_type, m_soundName, false, 0.0f, m_volume);
				m_cacheChannel.AudioSource.loop = m_loop;
			}
		}
		
		if(m_cacheChannel != null)
		{
			// Pauses on speed 0 and resumes otherwise, using IsPlaying as the test.
			if(animator.speed == 0.0f)
			{
				if(m_cacheChannel.IsPlaying)
				{
					m_cacheChannel.Pause();
				}
			}
			else
			{
				if(!m_cacheChannel.IsPlaying)
				{
					m_cacheChannel.Resume();
				}
			}
		}
	}


	/// <summary>
	/// Uses a MAUChannel on the animator's GameObject if one exists; otherwise the cached channel
	/// from the last play is kept.
	/// </summary>
	void CheckChannel(Animator animator) 
	{
		if (animator.GetComponent<MAUChannel>() != null)
		{
			m_cacheChannel = animator.GetComponent<MAUChannel>();
		}
	}
}
