/// <summary>
/// Holds only OnVideoFinished, a delegate type with no arguments and no result.
/// </summary>
public static class MAUVideoPlayer
{
	public delegate void OnVideoFinished();
}
