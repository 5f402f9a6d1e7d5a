using UnityEngine;

public static class MAUUtils
{
	// It holds where the last click that opened a viewport was made, in reference pixels.
	public static Vector2 LastClickPosition;
}
