using UnityEngine;
using UnityEngine.UI;

public class TweenAlphaUI : Tweener
{
	private float from;
	private float to;

	public static Tweener Begin(GameObject gameObject, float duration, float alpha)
	{
		TweenAlphaUI tween = Begin<TweenAlphaUI>(gameObject, duration);
		tween.to = alpha;
		return tween.Play<TweenAlphaUI>();
	}

	protected override void Capture()
	{
		from = GetComponent<Graphic>().color.a;
	}

	protected override void Apply(float factor)
	{
		Graphic graphic = GetComponent<Graphic>();
		Color color = graphic.color;
		color.a = from + (to - from) * factor;
		graphic.color = color;
	}
}
