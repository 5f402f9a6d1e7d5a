using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A sound channel: plays its AudioSource, pauses, resumes and fades it. It registers with the
/// sound controller, which finds it by name.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MAUChannel : MonoBehaviour
{
	public enum MAUChannelState
	{
		Idle,
		Playing,
		Waiting,
	}

	public MAUSoundType soundType;
	public float volume = 1.0f;
	public float fadeInTime = 1.0f;
	public MAUChannelState state = MAUChannelState.Idle;
	protected bool isPaused;

	private Coroutine fade;

	public AudioSource AudioSource { get; private set; }

	public bool IsPlaying => AudioSource.isPlaying;

	public bool IsPaused => isPaused;

	public virtual void Awake()
	{
		AudioSource = GetComponent<AudioSource>();
		MAUWorld.Instance.SoundController.Register(this);
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	public virtual void OnDestroy()
	{
		SceneManager.sceneLoaded -= OnSceneLoaded;
		MAUWorld.Instance.SoundController.Unregister(this);
	}

	private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		OnLevelLoaded(scene.buildIndex);
	}

	protected virtual void OnLevelLoaded(int level)
	{
		Debug.Log("[MAUChannel] " + name + " - level loaded: " + level);
	}

	public virtual void Play(float time = 0.0f)
	{
		StopFade();
		isPaused = false;
		AudioSource.Play();
		AudioSource.time = time;
	}

	public virtual void Pause()
	{
		isPaused = true;
		AudioSource.Pause();
	}

	public void Resume()
	{
		isPaused = false;
		AudioSource.UnPause();
	}

	public void Stop()
	{
		StopFade();
		isPaused = false;
		AudioSource.Stop();
	}

	public void FadeIn()
	{
		AudioSource.volume = 0.0f;
		FadeTo(volume, fadeInTime);
	}

	/// <summary>
	/// Fades to silence, then stops.
	/// </summary>
	public void FadeOut(float time)
	{
		FadeTo(0.0f, time);
	}

	public void FadeTo(float targetVolume, float time)
	{
		StopFade();
		fade = StartCoroutine(Fade(AudioSource.volume, targetVolume, time));
	}

	private IEnumerator Fade(float from, float to, float time)
	{
		for (float elapsed = 0.0f; elapsed < time; elapsed += Time.deltaTime)
		{
			AudioSource.volume = from + (to - from) * elapsed / time;
			yield return null;
		}
		AudioSource.volume = to;
		fade = null;
		if (to == 0.0f)
		{
			Stop();
		}
	}

	private void StopFade()
	{
		if (fade != null)
		{
			StopCoroutine(fade);
			fade = null;
		}
	}

	/// <summary>
	/// Called after a saved game is loaded: a fade from before the load is dropped.
	/// </summary>
	public virtual void DoAfterLoad()
	{
		StopFade();
	}
}
