/// <summary>
/// A tweener of one kind of value: it goes from the value it starts on to its target.
/// </summary>
public abstract class Tweener<TValue> : Tweener
{
	internal TValue from;
	internal TValue to;

	protected internal abstract TValue Current { get; set; }

	protected abstract TValue Lerp(TValue a, TValue b, float factor);

	protected override void Apply(float factor)
	{
		Current = Lerp(from, to, factor);
	}
}
