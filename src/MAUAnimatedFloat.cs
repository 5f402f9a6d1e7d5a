/// <summary>
/// A float animating between two values, mixed as a + (b − a) · t.
/// </summary>
public class MAUAnimatedFloat : MAUAnimatedValue<float>
{
	public MAUAnimatedFloat(float from, float to, float time, MAUEasingType easingType) : base(from, to, time, easingType)
	{
	}

	protected override float Lerp(float a, float b, float t)
	{
		return a + (b - a) * t;
	}
}
