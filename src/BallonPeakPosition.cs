/// <summary>
/// Four corners, named by top or bottom and by left or right.
/// </summary>
public enum BallonPeakPosition
{
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight,
}
