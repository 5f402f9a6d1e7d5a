/*
 * Tweens all four channels of the object's Text color toward a target, mixing each linearly by the
 * factor Tweener passes in.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenColorUIText : Tweener<Color>
{
	public static Tweener Begin(GameObject gameObject, float duration, Color color)
	{
		return Begin<TweenColorUIText, Color>(gameObject, duration, color);
	}

	protected internal override Color Current
	{
		get { return GetComponent<Text>().color; }
		set { GetComponent<Text>().color = value; }
	}

	protected override Color Lerp(Color a, Color b, float factor)
	{
		return a + (b - a) * factor;
	}
}
