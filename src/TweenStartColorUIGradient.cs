using UnityEngine;

public class TweenStartColorUIGradient : Tweener
{
	private Color from;
	private Color to;

	public static Tweener Begin(GameObject gameObject, float duration, Color color)
	{
		TweenStartColorUIGradient tween = Begin<TweenStartColorUIGradient>(gameObject, duration);
		tween.to = color;
		return tween.Play<TweenStartColorUIGradient>();
	}

	protected override void Capture()
	{
		from = GetComponent<MAUUIGradient>().StartColor;
	}

	protected override void Apply(float factor)
	{
		GetComponent<MAUUIGradient>().StartColor = from + (to - from) * factor;
	}
}
