/*
 * Drives a music channel that plays one clip from fragments, waits a random interval, then plays a
 * different clip, cycling through the Playing and Waiting states in Update. Scene loads and
 * messaging events suspend or restore it. Suspend copies the state, the fragment index, and either
 * the playback position or the remaining wait into the backup fields, and Restore puts them back.
 * Each change is written by SaveChannelState into a sound incident keyed "Audio_" plus the object
 * name, and DoAfterLoad reads that incident back to resume play or rebuild the backup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MAUChannelMusic : MAUChannel
{
	/// <summary>
	/// Clips that the index chooses from; Play does nothing while this is null or empty.
	/// </summary>
	public AudioClip[] fragments;
	/// <summary>
	/// Index into fragments of the clip to play; Update picks a new one before each replay.
	/// </summary>
	public int currentFragmentIndex = 0;
	/// <summary>
	/// Bounds in seconds for the random pause after a fragment ends; with 60 and 120, each pause
	/// falls somewhere in that range.
	/// </summary>
	public float minWaitingTime = 60.0f;
	public float maxWaitingTime = 120.0f;
	
	// Escenas donde es posible escuchar el sonido
	public List<string> scenesAvailableOn;
	// Escenas que se eliminaran de la lista anterior si la incidencia elegida tiene un estado especifico
	// El formato sera nombre_escena|nombre_incidencia|estado_incidencia
	public List<string> removeSceneFromAvailableListWhenIncident;
	/// <summary>
	/// Non-null only while suspended, holding the state to return to. Suspend and Restore both test
	/// it, so repeated suspends keep the first snapshot.
	/// </summary>
	MAUChannel.MAUChannelState? backupState = null;
	int backupFragmentIndex = 0;
	/// <summary>
	/// Playback position if the channel was suspended while Playing, or the remaining wait if it
	/// was suspended while Waiting.
	/// </summary>
	float backupTime = 0.0f;
	/// <summary>
	/// Seconds left before the next fragment starts, counted down in Update.
	/// </summary>
	float waitingTime = 0.0f;
	
	public override void Awake()
	{
		base.Awake();
		
		soundType = MAUSoundType.Music;
		
		// Messaging
		MAUMessaging.AddListener(GameEvent.SuspendAmbienceMusicDuring, OnSuspendAmbienceMusicDuring);
		MAUMessaging.AddListener(GameEvent.SuspendMusic, OnSuspendMusic);
		MAUMessaging.AddListener(GameEvent.RestoreMusic, OnRestoreMusic);
	}
	
	/// <summary>
	/// Removes the same three listeners added in Awake and unregisters this channel's saved
	/// incident.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		MAUMessaging.RemoveListener(GameEvent.SuspendAmbienceMusicDuring, OnSuspendAmbienceMusicDuring);
		MAUMessaging.RemoveListener(GameEvent.SuspendMusic, OnSuspendMusic);
		MAUMessaging.RemoveListener(GameEvent.RestoreMusic, OnRestoreMusic);
		
		MAUWorld.Instance.UnregisterIncident("Audio_" + name);
	}
	
	/// <summary>
	/// The position is set after base.Play starts the source. The state is then marked Playing and
	/// saved, so the incident records the new position.
	/// </summary>
	public override void Play (float time = 0.0f)
	{
		if (fragments != null && fragments.Length > 0)
		{
			AudioSource.clip = fragments[currentFragmentIndex];
			AudioSource.volume = volume;
			base.Play ();
			
			AudioSource.time = time; 
			
			// Estado música
			state = MAUChannelState.Playing;
			SaveChannelState();
		}
	}
	
	/// <summary>
	/// Playing becomes Waiting once the source stops by itself rather than by a pause, with a
	/// random wait chosen. Waiting counts down and then starts a new fragment. Idle does nothing,
	/// which also freezes a suspended channel.
	/// </summary>
	void Update()
	{
		switch (state)
		{
		case MAUChannelState.Playing:
			if (!IsPlaying && !IsPaused)
			{
				state = MAUChannelState.Waiting;
				waitingTime = Random.Range(minWaitingTime, maxWaitingTime);
				SaveChannelState();
			}
			break;
		case MAUChannelState.Waiting:
			
			if (fragments != null)
			{
				waitingTime -= Time.deltaTime;
				if (waitingTime < 0.0f)
				{
					if (fragments.Length > 1)
					{
						// With two or more fragments, the draw repeats until the index differs
						// from the current one. For example, with 3 fragments and index 1, draws
						// of 1 are rejected until 0 or 2 comes up.
						int newFragmentIndex = -1;
						do
						{
							newFragmentIndex = Random.Range(0, fragments.Length);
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
			}
			break;
		}
	}

	/// <summary>
	/// Actualiza la lista de escenas donde la música estará disponible en función del estado de la incidencia
	/// </summary>
	void UpdateScenesAvailableList()
	{
		// An entry such as "Scene|Incident|State" removes Scene from scenesAvailableOn when that
		// incident has that state. The removal lasts for this object's lifetime, and entries
		// without exactly three parts are only logged.
		if (removeSceneFromAvailableListWhenIncident != null)
		{
			foreach(string sceneIncidentState in removeSceneFromAvailableListWhenIncident)
			{
				string[] incidentInfo = sceneIncidentState.Split('|');
				if (incidentInfo != null && incidentInfo.Length == 3)
				{
					if (MAUSL.CheckIncidentState(incidentInfo[1], incidentInfo[2]))
					{
						scenesAvailableOn.Remove(incidentInfo[0]);
					}
				}
				else
				{
					Debug.LogError("[MAUChannelMusic] removeSceneFromAvailableListWhenIncident necesita tres parámetros separados por pipe (Escena|Incidencia|Estado) Si se cumple el estado de la incidencia se elimina la escena");
				}
			}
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
		// The Loading scene neither suspends nor restores, so the state from the previous scene
		// carries through to the next one.
		if (activeScene.name == "Loading") 
			return;
		
		UpdateScenesAvailableList();
		
		// Restore acts only when a backup exists and Suspend only when none does, so repeated
		// loads of scenes on the same side are no-ops.
		if (scenesAvailableOn.Contains(SceneManager.GetActiveScene().name))
		{
			Restore();
		}
		else
		{
			Suspend();
		}
	}
	
	/// <summary>
	/// Snapshots the channel once, fades any playing sound out with zero duration, and then idles
	/// the channel.
	/// </summary>
	void Suspend()
	{
		if (backupState == null)
		{
			backupState = state;
			backupFragmentIndex = currentFragmentIndex;
		
			// Paramos la música
			if (state == MAUChannelState.Playing)
			{
				backupTime = AudioSource.time;
				FadeOut(0.0f);
			}
			else if (state == MAUChannelState.Waiting)
			{
				backupTime = waitingTime;
			}
			
			state = MAUChannelState.Idle;
			SaveChannelState();
		}
	}
	
	/// <summary>
	/// Reverses Suspend: a Playing snapshot restarts the same fragment at the saved position with a
	/// fade-in, and a Waiting snapshot resumes the countdown. Clearing backupState before saving
	/// marks the incident as not suspended.
	/// </summary>
	void Restore()
	{
		if (backupState != null)
		{
			// Restauramos la música
			state = backupState.Value;
			
			if (state == MAUChannelState.Playing)
			{
				currentFragmentIndex = backupFragmentIndex;
				Play(backupTime);
				FadeIn();
			}
			else if (state == MAUChannelState.Waiting)
			{
				waitingTime = backupTime;
			}
			
			backupState = null;
			SaveChannelState();
		}
	}

	/// <summary>
	/// param[0] is the pause length in seconds as a boxed float. The channel is suspended only in
	/// an available scene, and TryToRestore is scheduled after that delay. The method always
	/// returns false.
	/// </summary>
	protected bool OnSuspendAmbienceMusicDuring(GameEvent gameEvent, object[] param)
	{
		float suspendTime = (float) param[0];

		UpdateScenesAvailableList();
		
		if (scenesAvailableOn != null)
		{
			// Detenemos temporalmente la música si se ha cargado en una escena donde está disponible
			if (scenesAvailableOn.Contains(SceneManager.GetActiveScene().name))
			{
				Suspend();
				
				Invoke("TryToRestore", suspendTime);
			}
		}
		return false;
	}
	
	/// <summary>
	/// param[0] names the target object; only the channel whose GameObject has that name acts and
	/// returns true.
	/// </summary>
	protected bool OnSuspendMusic(GameEvent gameEvent, object[] param)
	{
		string go = (string) param[0];
		if (go == gameObject.name)
		{
			Suspend();
			
			return true;
		}
		
		return false;
	}
	
	protected bool OnRestoreMusic(GameEvent gameEvent, object[] param)
	{
		string go = (string) param[0];
		if (go == gameObject.name)
		{
			Restore();
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// If the current scene is no longer available, the backup stays until a later scene load or a
	/// RestoreMusic event.
	/// </summary>
	void TryToRestore()
	{
		UpdateScenesAvailableList();
		
		// Restauramos la música si se ha cargado en una escena donde está disponible
		if (scenesAvailableOn.Contains(SceneManager.GetActiveScene().name))
		{
			Restore();
		}
	}
	
	/// @brief Metodo para cargar los datos del canal
	public override void DoAfterLoad()
	{
		base.DoAfterLoad();
		
		Stop();		// No se que pasa que hay veces que no se para de sonar.
		// Starts from Idle with no backup, then rebuilds the channel from the saved incident if
		// one exists.
		state = MAUChannelState.Idle;  
		backupState = null;
		
		MAUIncidentSound loadSoundData = null; 
		if(MAUWorld.Instance.HasIncident("Audio_" + name))
		{
			loadSoundData = MAUWorld.Instance.GetIncident("Audio_" + name) as MAUIncidentSound;
		}
		if(loadSoundData != null) 
		{
			// A channel saved while not suspended resumes directly: Playing restarts the fragment
			// at the saved time with a fade-in, and Waiting resumes the countdown. A saved Idle
			// state stays idle.
			if(!loadSoundData.suspended)
			{
				currentFragmentIndex = loadSoundData.fragmentIndex;
				switch(loadSoundData.channelState)
				{
				case MAUChannel.MAUChannelState.Playing:
					Play(loadSoundData.time);
					FadeIn();
					break;
				case MAUChannelState.Waiting:
					state = MAUChannelState.Waiting;
					waitingTime = loadSoundData.time;
					break;
				}
			}
			else
			{
				// A channel saved while suspended stays Idle and only refills the backup, so the
				// next Restore brings it back.
				backupState = loadSoundData.channelState;
				backupFragmentIndex = loadSoundData.fragmentIndex;
				backupTime = loadSoundData.time;
			}
		}
	}
	
	/// <summary>
	/// Writes into this channel's incident, creating a new one if none exists. While suspended, the
	/// backup fields are recorded instead of the live ones. The time field holds the playback
	/// position for Playing, the remaining wait for Waiting, and 0 otherwise.
	/// </summary>
	void SaveChannelState() 
	{
		MAUIncidentSound sound = null;
		if(MAUWorld.Instance.HasIncident("Audio_" + name))
		{
			sound = MAUWorld.Instance.GetIncident("Audio_" + name) as MAUIncidentSound;
		}
		else
		{
			sound = new MAUIncidentSound("Audio_" + name, new List<string>());
		}
		
		Debug.Log("[MAUChannelMusic] " + "SaveChannelState: " + name + " - " + state);
		
		sound.soundType = soundType;
		sound.suspended = (backupState != null);
		sound.fragmentIndex = (backupState == null ? currentFragmentIndex: backupFragmentIndex);
		sound.channelState = (backupState == null ? state: backupState.Value);
		if(backupState != null)
		{
			sound.time = backupTime;
		}
		else if(state == MAUChannelState.Playing)
		{
			sound.time = AudioSource.time; 
		}
		else if(state == MAUChannelState.Waiting)
		{
			sound.time = waitingTime;
		}
		else
		{
			sound.time = 0.0f;
		}
	}
}
