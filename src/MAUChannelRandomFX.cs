/*
 * Plays random sound effects in the scenes listed in scenesAvailableOn. After a clip ends, it
 * waits 10 to 30 seconds and then plays a different clip at a random volume and pan. Each scene
 * load starts a wait from Idle in an available scene and sets Idle elsewhere. No state is saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MAUChannelRandomFX : MAUChannel 
{
    public MAUChannelState state = MAUChannelState.Idle;
    public AudioClip[] soundFX;
	public int currentFragmentIndex = 0;
	
	public List<string> scenesAvailableOn;
	float waitingTime = 0.0f;
	
	public override void Awake()
	{
		base.Awake();
		
		soundType = MAUSoundType.FX;
	}

    public override void Play(float time = 0.0f)
    {
        if (soundFX != null && soundFX.Length > 0)
        {
            AudioSource.clip = soundFX[currentFragmentIndex];
            // Volume is scaled to between half and all of the channel volume, and the pan is
            // spread from -1 (left) to 1 (right).
            AudioSource.volume = Random.Range(0.5f, 1.0f) * volume;
            AudioSource.panStereo = (Random.value * 2.0f) - 1.0f;
            base.Play();

            // Estado música
            state = MAUChannelState.Playing;
        }
    }

    /// <summary>
    /// Pausing does not change state, so a paused channel stays in Playing or keeps its Waiting
    /// countdown until it is resumed.
    /// </summary>
    public override void Pause()
    {
        isPaused = true;

        AudioSource.Pause();
    }

    void Update()
    {
        switch (state)
        {
            case MAUChannelState.Playing:
                if (!IsPlaying && !IsPaused)
                {
                    state = MAUChannelState.Waiting;
                    waitingTime = Random.Range(10.0f, 30.0f);
                }
                break;
            case MAUChannelState.Waiting:

                // A paused channel leaves Update early and does not count down its wait.
                if (IsPaused)
                    return;

				waitingTime -= Time.deltaTime;
				if (waitingTime < 0.0f)
				{
					// With two or more clips, the next index always differs from the current one.
					if (soundFX.Length > 1)
					{
						int newFragmentIndex = -1;
						do
						{
							newFragmentIndex = Random.Range(0, soundFX.Length);
						}
						while (newFragmentIndex == currentFragmentIndex);
						currentFragmentIndex = newFragmentIndex;
					}
					else
					{
						currentFragmentIndex = 0;
					}
					Play(); 
				}
                break;
        }
    }
	
	// MAUChannel ////////////////////////////////////////////////
	/**
	 * Se ejecuta cuando se ha cargado una escena
	 */
	protected override void OnLevelLoaded(int level)
	{
		base.OnLevelLoaded(level);
		
		Scene activeScene = SceneManager.GetActiveScene();
		if (activeScene.name == "Loading") 
			return;
		
		if (scenesAvailableOn.Contains(SceneManager.GetActiveScene().name))
		{
			// Only an Idle channel starts a new wait, so a channel already playing or waiting
			// keeps its timing across loads.
			if (state == MAUChannelState.Idle)
			{
				state = MAUChannelState.Waiting;
				waitingTime = Random.Range(10.0f, 30.0f);
			}
		}
		else
		{
			state = MAUChannelState.Idle;
		}
	}
}
