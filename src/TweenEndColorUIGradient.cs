using UnityEngine;

public class TweenEndColorUIGradient : Tweener
{
	private Color from;
	private Color to;

	public static Tweener Begin(GameObject gameObject, float duration, Color color)
	{
		TweenEndColorUIGradient tween = Begin<TweenEndColorUIGradient>(gameObject, duration);
		tween.to = color;
		return tween.Play<TweenEndColorUIGradient>();
	}

	protected override void Capture()
	{
		from = GetComponent<MAUUIGradient>().EndColor;
	}

	protected override void Apply(float factor)
	{
		GetComponent<MAUUIGradient>().EndColor = from + (to - from) * factor;
	}
}
