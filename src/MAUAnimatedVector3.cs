/*
 * A Vector3 animating between two values, with every axis mixed linearly. The easing defaults to
 * Linear when none is given.
 */
using UnityEngine;

public class MAUAnimatedVector3 : MAUAnimatedValue<Vector3>
{
	public MAUAnimatedVector3(Vector3 from, Vector3 to, float time, MAUEasingType easingType = MAUEasingType.Linear) : base(from, to, time, easingType)
	{
	}

	protected override Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return a + (b - a) * t;
	}
}
