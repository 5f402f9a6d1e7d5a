/*
 * A Vector2 animating between two values. Both axes mix as a + (b − a) · t.
 */
using UnityEngine;

public class MAUAnimatedVector2 : MAUAnimatedValue<Vector2>
{
	public MAUAnimatedVector2(Vector2 from, Vector2 to, float time, MAUEasingType easingType) : base(from, to, time, easingType)
	{
	}

	protected override Vector2 Lerp(Vector2 a, Vector2 b, float t)
	{
		return a + (b - a) * t;
	}
}
