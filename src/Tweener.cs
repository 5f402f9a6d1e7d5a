using UnityEngine;

/// <summary>
/// Takes a value of its object to a target over a duration, then turns itself off.
/// </summary>
public abstract class Tweener : MonoBehaviour
{
	private float duration;
	private float elapsed;

	protected static T Begin<T>(GameObject gameObject, float duration) where T : Tweener
	{
		T tween = gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
		tween.duration = duration;
		tween.elapsed = 0.0f;
		tween.enabled = true;
		tween.Capture();
		return tween;
	}

	// Duration 0 sets the value at once
	protected T Play<T>() where T : Tweener
	{
		if (duration <= 0.0f)
		{
			Apply(1.0f);
			enabled = false;
		}
		return (T) this;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		Apply(Mathf.Clamp(elapsed / duration, 0.0f, 1.0f));
		if (elapsed >= duration)
		{
			enabled = false;
		}
	}

	// Takes the current value as the start
	protected abstract void Capture();

	protected abstract void Apply(float factor);
}
