/*
 * Tweens the start color of the object's MAUUIGradient toward a target, each channel linearly.
 * TweenEndColorUIGradient handles the end color.
 */
using UnityEngine;

public class TweenStartColorUIGradient : Tweener<Color>
{
	public static Tweener Begin(GameObject gameObject, float duration, Color color)
	{
		return Begin<TweenStartColorUIGradient, Color>(gameObject, duration, color);
	}

	protected internal override Color Current
	{
		get { return GetComponent<MAUUIGradient>().StartColor; }
		set { GetComponent<MAUUIGradient>().StartColor = value; }
	}

	protected override Color Lerp(Color a, Color b, float factor)
	{
		return a + (b - a) * factor;
	}
}
