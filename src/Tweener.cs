using UnityEngine;

/// <summary>
/// Takes a value of its object to a target over a duration, then turns itself off.
/// </summary>
public abstract class Tweener : MonoBehaviour
{
	private float duration;
	private float elapsed;

	// It starts from the current value; a duration of 0 sets the target at once.
	protected static Tweener Begin<T, TValue>(GameObject gameObject, float duration, TValue to) where T : Tweener<TValue>
	{
		T tween = gameObject.GetComponent<T>();
		if (tween == null)
		{
			tween = gameObject.AddComponent<T>();
		}
		tween.duration = duration;
		tween.elapsed = 0.0f;
		tween.enabled = true;
		tween.from = tween.Current;
		tween.to = to;
		if (duration <= 0.0f)
		{
			tween.Apply(1.0f);
			tween.enabled = false;
		}
		return tween;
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

	protected abstract void Apply(float factor);
}
