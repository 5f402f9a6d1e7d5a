using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The full-screen background behind the game: it fades in and out and can hold the last frame
/// of a video.
/// </summary>
[RequireComponent(typeof(Image))]
public class MAUVeil : MonoBehaviour
{
	public string LastFrameOfVideo { get; private set; }

	public void FadeOut(float time, float delay = 0.0f)
	{
		StartCoroutine(Fade(0.0f, time, delay));
	}

	public void FadeIn(float time)
	{
		StartCoroutine(Fade(1.0f, time, 0.0f));
	}

	private IEnumerator Fade(float alpha, float time, float delay)
	{
		if (delay > 0.0f)
		{
			yield return new WaitForSeconds(delay);
		}
		TweenAlphaUI.Begin(gameObject, time, alpha);
	}

	public void SetLastFrameOfVideo(string videoName)
	{
		LastFrameOfVideo = videoName;
	}
}
