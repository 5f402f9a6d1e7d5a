using UnityEngine;

public class TweenStartColorUIGradient : Tweener<Color>
{
	public static Tweener Begin(GameObject gameObject, float duration, Color color) => Begin<TweenStartColorUIGradient, Color>(gameObject, duration, color);

	protected internal override Color Current
	{
		get { return GetComponent<MAUUIGradient>().StartColor; }
		set { GetComponent<MAUUIGradient>().StartColor = value; }
	}

	protected override Color Lerp(Color a, Color b, float factor) => a + (b - a) * factor;
}
