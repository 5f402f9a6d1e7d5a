using UnityEngine;
using UnityEngine.UI;

public class TweenColorUIText : Tweener
{
	private Color from;
	private Color to;

	public static Tweener Begin(GameObject gameObject, float duration, Color color)
	{
		TweenColorUIText tween = Begin<TweenColorUIText>(gameObject, duration);
		tween.to = color;
		return tween.Play<TweenColorUIText>();
	}

	protected override void Capture()
	{
		from = GetComponent<Text>().color;
	}

	protected override void Apply(float factor)
	{
		GetComponent<Text>().color = from + (to - from) * factor;
	}
}
