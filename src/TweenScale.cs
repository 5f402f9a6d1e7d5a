using UnityEngine;

public class TweenScale : Tweener
{
	private Vector3 from;
	private Vector3 to;

	public static Tweener Begin(GameObject gameObject, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(gameObject, duration);
		tween.to = scale;
		return tween.Play<TweenScale>();
	}

	protected override void Capture()
	{
		from = transform.localScale;
	}

	protected override void Apply(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}
