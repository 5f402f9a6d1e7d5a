using UnityEngine;

/// <summary>
/// Plays a video; decoding it is the renderer's part, its length comes from its placeholder. A
/// looping video plays until Reset, another ends by itself and calls back.
/// </summary>
public class MAUPlayVideo : MonoBehaviour
{
	// It holds the video playing, or null when none is.
	public string Clip { get; private set; }

	private bool loop;
	private float remaining;
	private MAUVideoPlayer.OnVideoFinished onFinished;

	public void Play(string clip, bool loop, MAUVideoPlayer.OnVideoFinished onFinished = null)
	{
		Clip = clip;
		this.loop = loop;
		this.onFinished = onFinished;
		remaining = loop ? 0f : MAUSL.GetVideoLength(clip);
	}

	public void Reset()
	{
		Clip = null;
	}

	private void Update()
	{
		if (Clip == null || loop)
		{
			return;
		}
		remaining -= Time.deltaTime;
		if (remaining <= 0f)
		{
			Clip = null;
			onFinished?.Invoke();
		}
	}
}
