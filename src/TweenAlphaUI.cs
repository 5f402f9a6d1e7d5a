/*
 * Tweens the alpha of the object's Graphic toward a target while keeping its red, green and blue.
 * Values mix linearly, so 0.2 to 1 at factor 0.5 gives 0.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenAlphaUI : Tweener<float>
{
	public static Tweener Begin(GameObject gameObject, float duration, float alpha)
	{
		return Begin<TweenAlphaUI, float>(gameObject, duration, alpha);
	}

	protected internal override float Current
	{
		get { return GetComponent<Graphic>().color.a; }
		set
		{
			Graphic graphic = GetComponent<Graphic>();
			graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, value);
		}
	}

	protected override float Lerp(float a, float b, float factor)
	{
		return a + (b - a) * factor;
	}
}
