/*
 * Exercises the sound channels of a freshly built world. Each test builds a music, random-effect
 * or voice channel, or an animator carrying a sound behaviour, then advances time with Run and
 * checks the channel's state, clip, position and volume. The constructor points persistent storage
 * at a temporary folder and registers two empty scenes, so scene loads decide where music is
 * allowed. A music channel's saved state is read through the world incident named after the
 * channel, and that state carries it through save and load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Frames;

public class SoundTests
{
	/// <summary>
	/// Built once per test, since xUnit creates a new instance of the class for each test; the save
	/// test replaces it to simulate a fresh session.
	/// </summary>
	MAUWorld world = GameHost.BuildWorld();

	public SoundTests()
	{
		// Keeps saved games written by the tests under the system temp folder, so the autosave and
		// load in the save test go there.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameTests");
		// Registered with empty loaders so LoadScene only changes the current scene; M04 is the
		// music's one scene and M03 lies outside it.
		SceneManager.Register("M04", () => { });
		SceneManager.Register("M03", () => { });
	}


	static AudioClip Clip(string name) => Resources.Load<AudioClip>("Sounds/" + name);

	/// <summary>
	/// Builds a music channel under the world with two fragments, a 1 to 2 second wait between them
	/// and M04 as its only scene; the name also selects the incident that Saved reads.
	/// </summary>
	MAUChannelMusic Music(string name = "Crypt") => GameHost.Build<MAUChannelMusic>(name, m =>
	{
		m.fragments = new[] { Clip("Catacombs_1"), Clip("Catacombs_2") };
		m.minWaitingTime = 1;
		m.maxWaitingTime = 2;
		m.scenesAvailableOn = new List<string> { "M04" };
	}, world.transform);

	/// <summary>
	/// The incident key is Audio_ plus the channel name, so the default music channel is stored as
	/// Audio_Crypt.
	/// </summary>
	MAUIncidentSound Saved(string name) => (MAUIncidentSound) world.GetIncident("Audio_" + name);

	[Fact]
	public void MusicWaitsThenPlaysAnotherFragment()
	{
		MAUChannelMusic music = Music();
		music.Play();
		Assert.Equal("Catacombs_1", music.AudioSource.clip.name);
		// By 2.5 s the first fragment is expected to have ended, and the stored wait must lie
		// within the 1 to 2 s range set in Music.
		Run(2.5f);
		Assert.Equal(MAUChannel.MAUChannelState.Waiting, music.state);
		Assert.InRange(Saved("Crypt").time, 1, 2);
		// Another 2 s covers even the longest 2 s wait, so the second fragment must be playing by
		// then.
		Run(2);
		Assert.Equal(MAUChannel.MAUChannelState.Playing, music.state);
		Assert.Equal("Catacombs_2", music.AudioSource.clip.name);
	}

	[Fact]
	public void MusicSuspendsOutsideItsScenesAndRestoresInside()
	{
		MAUChannelMusic music = Music();
		SceneManager.LoadScene("M04");
		// Starting at index 1 makes the restored clip Catacombs_2, which tells a resume apart from
		// a restart.
		music.currentFragmentIndex = 1;
		music.Play();
		Run(0.5f);
		// Leaving for M03 stops playback and marks the saved state suspended; 5 s later the
		// channel is idle rather than waiting for a new fragment.
		SceneManager.LoadScene("M03");
		Assert.False(music.IsPlaying);
		Assert.True(Saved("Crypt").suspended);
		Run(5);
		Assert.Equal(MAUChannel.MAUChannelState.Idle, music.state);

		// Returning to M04 resumes the same fragment at the 0.5 s reached before leaving, starting
		// at volume 0 and fading to 1 within a second.
		SceneManager.LoadScene("M04");
		Assert.True(music.IsPlaying);
		Assert.Equal("Catacombs_2", music.AudioSource.clip.name);
		Assert.Equal(0.5f, music.AudioSource.time, 0.01f);
		Assert.Equal(0, music.AudioSource.volume);
		Run(1);
		Assert.Equal(1, music.AudioSource.volume);
	}

	[Fact]
	public void MusicDropsASceneWhenItsIncidentHasTheState()
	{
		MAUChannelMusic music = Music();
		// The first entry gives scene, incident and state; the second lacks the state and must be
		// reported on the error stream, which is captured here and put back before the asserts.
		music.removeSceneFromAvailableListWhenIncident = new List<string> { "M04|M04_Candles|On", "M04|M04_Candles" };
		StringWriter errors = new StringWriter();
		TextWriter console = Console.Error;
		Console.SetError(errors);
		SceneManager.LoadScene("M04");
		music.Play();
		// Once M04_Candles is On, reloading M04 removes that scene from the list, so the music
		// stops.
		MAUSL.SetIncident("M04_Candles", "On", false);
		SceneManager.LoadScene("M04");
		Console.SetError(console);

		Assert.False(music.IsPlaying);
		Assert.Empty(music.scenesAvailableOn);
		Assert.Contains("[MAUChannelMusic] removeSceneFromAvailableListWhenIncident", errors.ToString());
	}

	[Fact]
	public void SuspendAndRestoreMusicActOnTheNamedChannel()
	{
		MAUChannelMusic catacombs = Music();
		MAUChannelMusic well = Music("Well");
		catacombs.Play();
		well.Play();
		// The message names a channel, so only Well is suspended and later restored while Crypt
		// keeps playing.
		MAUMessaging.Send(GameEvent.SuspendMusic, "Well");
		Assert.True(catacombs.IsPlaying);
		Assert.False(well.IsPlaying);
		MAUMessaging.Send(GameEvent.RestoreMusic, "Well");
		Assert.True(well.IsPlaying);
	}

	[Fact]
	public void SuspendAmbienceMusicDuringRestoresAfterTheTime()
	{
		MAUChannelMusic music = Music();
		SceneManager.LoadScene("M04");
		music.Play();
		// The float is the suspension length in seconds; 1.1 s is just past it.
		MAUMessaging.Send(GameEvent.SuspendAmbienceMusicDuring, 1.0f);
		Assert.False(music.IsPlaying);
		Run(1.1f);
		Assert.True(music.IsPlaying);
	}

	[Fact]
	public void MusicStateComesBackAfterSaveAndLoad()
	{
		MAUChannelMusic music = Music();
		music.currentFragmentIndex = 1;
		music.Play();
		// Autosave, rebuild the world and a channel of the same name, then load: the channel must
		// resume the saved fragment.
		MAUSavedGamesManager.Instance.AutoSaveSceneChanged();
		world = GameHost.BuildWorld();
		music = Music();
		MAUSavedGamesManager.Instance.LoadAutoSave();
		Assert.True(music.IsPlaying);
		Assert.Equal("Catacombs_2", music.AudioSource.clip.name);

		// Suspended: the position comes back with the next allowed scene
		Run(0.5f);
		// Saving while in M03 stores the channel as suspended, so after loading it stays silent
		// until M04 is loaded, then resumes at 0.5 s.
		SceneManager.LoadScene("M03");
		MAUSavedGamesManager.Instance.AutoSaveSceneChanged();
		world = GameHost.BuildWorld();
		music = Music();
		MAUSavedGamesManager.Instance.LoadAutoSave();
		Assert.False(music.IsPlaying);
		SceneManager.LoadScene("M04");
		Assert.Equal("Catacombs_2", music.AudioSource.clip.name);
		Assert.Equal(0.5f, music.AudioSource.time, 0.01f);
	}

	[Fact]
	public void RandomFXWaitsThenPlaysARandomClipInItsScenes()
	{
		MAUChannelRandomFX fx = GameHost.Build<MAUChannelRandomFX>("Drips", c =>
		{
			c.soundFX = new[] { Clip("M_ABRIR_CAJON"), Clip("M_CERRAR_CAJON") };
			c.scenesAvailableOn = new List<string> { "M04" };
		}, world.transform);
		SceneManager.LoadScene("M04");
		// Random effects wait between 10 and 30 s before playing; the loop steps 0.1 s at a time
		// up to 31 s and records when playback began, allowing one step of slack.
		Run(9.9f);
		Assert.False(fx.IsPlaying);
		float waited = 9.9f;
		for (; !fx.IsPlaying && waited < 31; waited += 0.1f)
			Run(0.1f);
		Assert.InRange(waited, 10, 30.1f);
		// Each play picks a volume between 0.5 and 1 and a pan anywhere in the stereo range.
		Assert.InRange(fx.AudioSource.volume, 0.5f, 1);
		Assert.InRange(fx.AudioSource.panStereo, -1, 1);
		Run(1.1f);
		Assert.Equal(MAUChannel.MAUChannelState.Waiting, fx.state);

		// While paused the wait never finishes, so 31 s, longer than any wait, still leaves it
		// waiting; resumed outside its scene it goes idle instead of playing.
		fx.Pause();
		Run(31);
		Assert.Equal(MAUChannel.MAUChannelState.Waiting, fx.state);
		SceneManager.LoadScene("M03");
		fx.Resume();
		Run(31);
		Assert.Equal(MAUChannel.MAUChannelState.Idle, fx.state);
	}

	[Fact]
	public void VoiceSoundsPlayOnVoiceChannels()
	{
		// The last argument is a volume, and -1 yields 1; the second sound gets its own voice
		// channel while the first is busy, and once both have ended the first channel is reused at
		// volume 1.
		MAUChannel first = MAUSL.PlaySoundOnce(MAUSoundType.Voice, "M_ABRIR_CAJON", false, 0, -1);
		MAUChannel second = MAUSL.PlaySoundOnce(MAUSoundType.Voice, "M_CERRAR_CAJON", false, 0, 0.3f);
		Assert.IsType<MAUChannelVoice>(first);
		Assert.Equal(MAUSoundType.Voice, first.soundType);
		Assert.NotSame(first, second);
		Assert.Equal(0.3f, second.AudioSource.volume);
		Run(1.1f);
		Assert.Same(first, MAUSL.PlaySoundOnce(MAUSoundType.Voice, "M_CERRAR_CAJON", false, 0, -1));
		Assert.Equal(1, first.AudioSource.volume);
	}

	/// <summary>
	/// Builds an animator whose Open state carries the given behaviour and whose Idle state has
	/// none, so switching between them fires its enter and exit.
	/// </summary>
	Animator Animator(StateMachineBehaviour behaviour) => GameHost.Build<Animator>("Door", a =>
	{
		a.states["Idle"] = new StateMachineBehaviour[0];
		a.states["Open"] = new[] { behaviour };
	});

	MAUChannel[] Playing() => world.SoundController.Channels.Where(c => c.IsPlaying).ToArray();

	[Theory]
	[InlineData(MAUPlaySoundFSM.Trigger.OnEnter)]
	[InlineData(MAUPlaySoundFSM.Trigger.OnExit)]
	public void PlaySoundFSMPlaysOnEnterOrExit(MAUPlaySoundFSM.Trigger trigger)
	{
		Animator animator = Animator(new MAUPlaySoundFSM { m_soundName = "M_ABRIR_CAJON", m_trigger = trigger, m_volume = 0.5f });
		animator.Play("Open");
		// OnEnter plays as Open is entered and OnExit only when leaving for Idle; either way
		// exactly one sound at half volume is playing afterwards.
		Assert.Equal(trigger == MAUPlaySoundFSM.Trigger.OnEnter, Playing().Length == 1);
		animator.Play("Idle");
		Assert.Equal("M_ABRIR_CAJON", Playing().Single().AudioSource.clip.name);
		Assert.Equal(0.5f, Playing().Single().AudioSource.volume);
	}

	[Fact]
	public void PlaySoundFSMOnUpdateDoesNotStackAndFollowsTheAnimatorSpeed()
	{
		Animator animator = Animator(new MAUPlaySoundFSM { m_soundName = "M_ABRIR_CAJON", m_trigger = MAUPlaySoundFSM.Trigger.OnUpdate });
		animator.Play("Open");
		Run(0.5f);
		MAUChannel channel = Playing().Single();
		Assert.Equal(0.4f, channel.AudioSource.time, 0.01f);
		// Speed 0 pauses the channel and speed 1 resumes it, and later updates keep that same
		// channel instead of starting another sound.
		animator.speed = 0;
		Run(0.5f);
		Assert.True(channel.IsPaused);
		animator.speed = 1;
		Run(0.2f);
		Assert.True(channel.IsPlaying);
		Run(1);
		Assert.Same(channel, Playing().Single());
	}

	[Fact]
	public void PlaySoundFSMOnMoveLoopsOnTheAnimatorsOwnChannel()
	{
		Animator animator = Animator(new MAUPlaySoundFSM { m_soundName = "M_CERRAR_CAJON", m_trigger = MAUPlaySoundFSM.Trigger.OnMove, m_loop = true });
		// A channel on the animator's own object must be used instead of a world channel, and set
		// to loop.
		MAUChannel own = animator.gameObject.AddComponent<MAUChannel>();
		animator.Play("Open");
		Run(2.5f);
		Assert.Same(own, Playing().Single());
		Assert.True(own.AudioSource.loop);
	}

	[Fact]
	public void PlaySoundRandomFSMRepeatsOnUpdateAndFadesOnExit()
	{
		MAUPlaySoundRandomFSM fsm = new MAUPlaySoundRandomFSM { m_trigger = MAUPlaySoundRandomFSM.Trigger.OnUpdate, m_randomMinTime = 2, m_randomMaxTime = 3 };
		fsm.m_soundNames.AddRange(new[] { "M_ABRIR_CAJON", "M_CERRAR_CAJON" });
		Animator animator = Animator(fsm);
		animator.Play("Open");
		Run(0.1f);
		// A name from the list plays right after entering; the next starts after a random 2 to 3 s
		// pause, found by stepping 0.1 s with slack.
		Assert.Contains(Playing().Single().AudioSource.clip.name, fsm.m_soundNames);
		Run(1.8f);
		float waited = 1.9f;
		for (; Playing().Length == 0 && waited < 4; waited += 0.1f)
			Run(0.1f);
		Assert.InRange(waited, 2, 3.3f);
		MAUChannel channel = Playing().Single();
		// Leaving the state fades the sound out within 0.3 s.
		animator.Play("Idle");
		Run(0.3f);
		Assert.False(channel.IsPlaying);
	}
}
