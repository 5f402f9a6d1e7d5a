/*
 * Tweens the end color of the object's MAUUIGradient toward a target, each channel linearly.
 * TweenStartColorUIGradient handles the start color.
 */
using UnityEngine;

public class TweenEndColorUIGradient : Tweener<Color>
{
	public static Tweener Begin(GameObject gameObject, float duration, Color color)
	{
		return Begin<TweenEndColorUIGradient, Color>(gameObject, duration, color);
	}

	protected internal override Color Current
	{
		get { return GetComponent<MAUUIGradient>().EndColor; }
		set { GetComponent<MAUUIGradient>().EndColor = value; }
	}

	protected override Color Lerp(Color a, Color b, float factor)
	{
		return a + (b - a) * factor;
	}
}
