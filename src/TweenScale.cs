/*
 * Tweens the object's local scale toward a target vector, each axis linearly, reading and writing
 * transform.localScale directly.
 */
using UnityEngine;

public class TweenScale : Tweener<Vector3>
{
	public static Tweener Begin(GameObject gameObject, float duration, Vector3 scale)
	{
		return Begin<TweenScale, Vector3>(gameObject, duration, scale);
	}

	protected internal override Vector3 Current
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override Vector3 Lerp(Vector3 a, Vector3 b, float factor)
	{
		return a + (b - a) * factor;
	}
}
