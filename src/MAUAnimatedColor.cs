/*
 * A Color animating between two values. Lerp mixes all four channels, alpha included, as a + (b −
 * a) · t.
 */
using UnityEngine;

public class MAUAnimatedColor : MAUAnimatedValue<Color>
{
	public MAUAnimatedColor(Color from, Color to, float time, MAUEasingType easingType = MAUEasingType.Linear) : base(from, to, time, easingType)
	{
	}

	protected override Color Lerp(Color a, Color b, float t)
	{
		return a + (b - a) * t;
	}
}
