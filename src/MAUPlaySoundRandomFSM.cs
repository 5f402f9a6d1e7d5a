/*
 * Animator state behaviour that plays a name chosen at random from m_soundNames through
 * MAUSL.PlaySoundOnce, at the point set by m_trigger. The OnUpdate trigger repeats at random
 * intervals between m_randomMinTime and m_randomMaxTime. Leaving the state fades out the last
 * channel unless the trigger is OnExit, and OnStateMove pauses or resumes that channel to follow
 * animator.speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MAUPlaySoundRandomFSM : StateMachineBehaviour
{
	
	public enum Trigger
	{
		OnEnter,
		OnExit,
		OnMove,
		OnUpdate,
	}
	
	public List<string> m_soundNames = new List<string>();
	public MAUSoundType m_type;
	public Trigger m_trigger;
	public float m_volume = 1.0f;
	public float m_randomMaxTime;
	public float m_randomMinTime;
	/// <summary>
	/// Seconds since the last play, compared against m_targetTime in OnStateUpdate.
	/// </summary>
	float m_timer = 0.0f;
	/// <summary>
	/// Interval to reach before the next play; 0 means nothing has played yet, so the first update
	/// plays at once.
	/// </summary>
	float m_targetTime = 0.0f;
	MAUChannel m_cacheChannel;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		if (m_trigger == Trigger.OnEnter)
		{
			// Integer Random.Range excludes the upper bound, so every index of m_soundNames can be
			// picked.
			m_cacheChannel = MAUSL.PlaySoundOnce(m_type, m_soundNames[UnityEngine.Random.Range(0, m_soundNames.Count)], false, 0.0f, m_volume);
		} 
	}
	
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (m_trigger == Trigger.OnExit)
		{
			m_cacheChannel = MAUSL.PlaySoundOnce(m_type, m_soundNames[UnityEngine.Random.Range(0, m_soundNames.Count)], false, 0.0f, m_volume);
		}
		else if (m_cacheChannel != null) 
		{
			// For other triggers, the last sound fades out over 0.2 seconds when the state ends.
			m_cacheChannel.FadeOut(0.2f);
		}
	}
	
	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (m_trigger == Trigger.OnUpdate)
		{
			// With a minimum of 2 and a maximum of 5, the first update plays and picks a target
			// such as 3.4. The timer then adds deltaTime each update and plays again once it
			// reaches 3.4.
			if(m_targetTime == 0.0f || m_timer >= m_targetTime)
			{
				m_targetTime = UnityEngine.Random.Range(m_randomMinTime, m_randomMaxTime);
				m_timer = 0.0f;
				m_cacheChannel = MAUSL.PlaySoundOnce(m_type, m_soundNames[Random.Range(0, m_soundNames.Count)], false, 0.0f, m_volume);
			}
			else
			{
				m_timer += Time.deltaTime;
			}
		}
	}
	
	// OnStateMove is called before OnStateMove is called on any state inside this state machine
	public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (m_trigger == Trigger.OnMove)
		{
			// The OnMove trigger plays a new random sound on every move callback.
			m_cacheChannel = MAUSL.PlaySoundOnce(m_type, m_soundNames[Random.Range(0, m_soundNames.Count)], false, 0.0f, m_volume);
		}
		
		if(m_cacheChannel != null)
		{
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
}
