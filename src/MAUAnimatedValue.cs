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

	public bool IsDone => Time.time - startTime >= time;

	public T Value => IsDone ? to : Lerp(from, to, Ease((Time.time - startTime) / time));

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
