using UnityEngine;

/// <summary>
/// A value that goes from one end to the other over a time, counted from its creation.
/// </summary>
public abstract class MAUAnimatedValue<T>
{
	private T from;
	private T to;
	private float time;
	private float startTime;

	public MAUEasingType EasingType { get; set; }

	protected MAUAnimatedValue(T from, T to, float time, MAUEasingType easingType)
	{
		this.from = from;
		this.to = to;
		this.time = time;
		EasingType = easingType;
		startTime = Time.time;
	}

	/// <summary>
	/// True once the value has been read at its end, so that the last read gives the target.
	/// </summary>
	public bool IsDone { get; private set; }

	public T Value
	{
		get
		{
			float elapsed = Time.time - startTime;
			if (elapsed >= time)
			{
				IsDone = true;
				return to;
			}
			return Lerp(from, to, Ease(elapsed / time));
		}
	}

	protected abstract T Lerp(T a, T b, float t);

	private float Ease(float t)
	{
		switch (EasingType)
		{
		case MAUEasingType.EaseIn:
			return t * t;
		case MAUEasingType.EaseOut:
			return t * (2 - t);
		case MAUEasingType.EaseInOut:
			return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
		default:
			return t;
		}
	}
}
